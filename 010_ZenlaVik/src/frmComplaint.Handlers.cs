/*
 * Holds the event handlers and core record methods of a DevExpress WinForms form built around the
 * record object mclsComplaint and the shared settings object mclsAppSettings. Buttons, the search
 * field and keyboard shortcuts lead into methods such as RecordAdd, RecordEdit and RecordCopy.
 * CancelEdit guards adding, searching and closing: it offers to save pending changes and returns
 * false to stop the action. Grid handlers stamp new team and action rows with the current
 * IdComplaint, delete the focused row on the Delete key and colour attachment rows by state.
 * Attachment menu items read the focused attachment by its IdAuto before acting, and
 * InitializeForm runs once on Load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;

using FENTEVO;
using NORNENIX;
using ZallaFen;
using ZallaFen.Controls.Chart;
using ZallaFen.Controls.Grid.GridBand;
using TXTextControl;
using ZallaFen.Controls.IO;
using SDGlobalSettings;


namespace ZenlaVik
{
	public partial class frmComplaint : DevExpress.XtraEditors.XtraForm
	{

		#region "Event Handlers"

		private void frmComplaint_Load(object sender, System.EventArgs e)
		{
				// Setup happens here on Load; InitializeForm itself guards against running twice.
				InitializeForm();
		}
		private void frmComplaint_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			AppRoutines.DisplayHelp(this, "reklamation.htm");
			// Marking the request handled keeps the help request from passing on to parent
			// controls.
			hlpevent.Handled = true;
		}
		private void frmComplaint_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Closing is cancelled when CancelEdit returns false, which happens when the user
			// cancels the save prompt or the save fails; otherwise pending edits are saved or
			// discarded first.
			e.Cancel = (!CancelEdit());
		}

		private void ptxtCostsInternal_EditValueChanged(object sender, System.EventArgs e)
		{
			// Either cost change refreshes both the total and the chart, so the two cost handlers
			// must stay in step.
			DisplayTotalCosts();
			DisplayChart();
		}
		private void ptxtCostsExternal_EditValueChanged(object sender, System.EventArgs e)
		{
			DisplayTotalCosts();
			DisplayChart();
		}


		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			RecordEdit();
		}
		private void btnCopy_Click(object sender, System.EventArgs e)
		{
			RecordCopy();
		}
		private void btnNew_Click(object sender, System.EventArgs e)
		{
			RecordAdd();
		}
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			RecordDelete();
		}
		private void btnCheck_Click(object sender, System.EventArgs e)
		{
			RecordUpdate();
		}
		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			RecordSearch();
		}
		private void btnPrevious_Click(object sender, System.EventArgs e)
		{
			// MovePrevious is given the current id as its reference point, and with Never the
			// failure is reported through the false result rather than an exception dialog.
			if (mclsComplaint.MovePrevious(ZallaFen.DataHandler.CString(mclsComplaint.IdComplaint), ZallaFen.ExHandler.enuExHandling.Never))
			{
				RecordDisplay();
			}
			else
			{
				// When no earlier record can be reached, focus goes back to the search field so
				// the user can look up a record instead.
				txtSuchfeld.Focus();
			}
		}
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			if (mclsComplaint.MoveNext(ZallaFen.DataHandler.CString(mclsComplaint.IdComplaint), ZallaFen.ExHandler.enuExHandling.Never))
			{
				RecordDisplay();
			}
			else
			{
				txtSuchfeld.Focus();
			}
		}
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// In edit mode Cancel only leaves editing through CancelEdit, which may prompt to
			// save; in display mode the same button closes the form.
			if (mclsComplaint.IsUpdateable)
			{
				CancelEdit();
			}
			else
			{
				this.Close();
			}
		}
		private void frmComplaint_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Ctrl+S runs the save button's own click path (RecordUpdate) and marks the key
			// handled, so WindowHandler below does not see it.
			if (e.KeyCode == System.Windows.Forms.Keys.S && e.Control == true)
			{
				btnCheck.PerformClick();
				e.Handled = true;
			}
			if (e.KeyCode == System.Windows.Forms.Keys.Delete)
			{
				// Row deletion by key is allowed only when a record is loaded and the form is out
				// of display mode.
				if (mclsComplaint.IsNothing)
				{
					return;
				}
				if (mclsComplaint.EditMode == ZallaFen.TableHandler.enuEditModes.Display)
				{
					return;
				}
				// FocusedRowHandle >= 0 limits deletion to real data rows, because DevExpress uses
				// negative handles for the new-item row and group rows. The IsEditorFocused check
				// lets Delete act on the text inside an open cell editor.
				if (grdTeam.ContainsFocus && gridViewTeam.FocusedRowHandle >= 0 && !gridViewTeam.IsEditorFocused)
				{
					gridViewTeam.DeleteRow(gridViewTeam.FocusedRowHandle);
					e.Handled = true;
				}
				// The grids are tried in a fixed order (team, immediate, introduced, planned,
				// prevention), and only the first grid that has focus and qualifies deletes a row.
				if(e.Handled == false)
				{
					if (grdActionImmediate.ContainsFocus && gridViewActionImmediate.FocusedRowHandle >= 0 && !gridViewActionImmediate.IsEditorFocused)
					{
						gridViewActionImmediate.DeleteRow(gridViewActionImmediate.FocusedRowHandle);
						e.Handled = true;
					}
					if (e.Handled == false)
					{
						if (grdActionIntroduced.ContainsFocus && gridViewActionIntroduced.FocusedRowHandle >= 0 && !gridViewActionIntroduced.IsEditorFocused)
						{
							gridViewActionIntroduced.DeleteRow(gridViewActionIntroduced.FocusedRowHandle);
							e.Handled = true;
						}
						if (e.Handled == false)
						{
							if (grdActionPlaned.ContainsFocus && gridViewActionPlaned.FocusedRowHandle >= 0 && !gridViewActionPlaned.IsEditorFocused)
							{
								gridViewActionPlaned.DeleteRow(gridViewActionPlaned.FocusedRowHandle);
								e.Handled = true;
							}
							if (e.Handled == false)
							{
								if (grdActionPrevention.ContainsFocus && gridViewActionPrevention.FocusedRowHandle >= 0 && !gridViewActionPrevention.IsEditorFocused)
								{
									gridViewActionPrevention.DeleteRow(gridViewActionPrevention.FocusedRowHandle);
									e.Handled = true;
								}
							}
						}
					}
				}
			}
			// Keys that no branch above handled go on to the application's shared window key
			// handling.
			if (e.Handled == false)
			{
				AppRoutines.WindowHandler(e, mclsAppSettings);
			}
		}


		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			Print(true);
		}


		private void GridViewExternal_RowCellStyle(object sender, RowCellStyleEventArgs e)
		{
			DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView objView = sender as DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView;

			// Rows without a DataRow, such as group rows, keep their default look.
			if (objView.GetDataRow(e.RowHandle) != null)
			{
				DataRow objRow = objView.GetDataRow(e.RowHandle);

				if (objRow.Table.Columns.Contains("IdState"))
				{
					// Only selected or focused rows are recoloured: IdState 1 gets the edit colour
					// and 2 the locked colour. Other states and rows that are not highlighted keep
					// the default colours.
					switch (ZallaFen.DataHandler.CInt(objRow["IdState"]))
					{
						case 1:
							if (objView.IsRowSelected(e.RowHandle) || objView.FocusedRowHandle == e.RowHandle)
							{
								e.Appearance.BackColor = DMSFunctions.DMSEditColor;
							}
							break;

						case 2:
							if (objView.IsRowSelected(e.RowHandle) || objView.FocusedRowHandle == e.RowHandle)
							{
								e.Appearance.BackColor = DMSFunctions.DMSLockedColor;
							}
							break;
					}
				}
			}
		}
		private void radioGroupVerweis_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Index 0 disables both reference fields; any other index enables them for input.
			ptxtReferToIdCompany.Enabled = (radioGroupVerweis.SelectedIndex == 0) ? false : true;
			ptxtReferToIdDoc.Enabled = (radioGroupVerweis.SelectedIndex == 0) ? false : true;
		}



		private void strip_Attachments_Opening(object sender, CancelEventArgs e)
		{
			try
			{
				// The attachment context menu items are changed only when the DMS module is
				// installed; otherwise the strip opens as it is.
				if (mclsAppSettings.IsDMSModulInstalled == true)
				{
					ContextMenuStrip objStrip = (ContextMenuStrip)sender;

						if (objStrip.Items.ContainsKey("mnu_ShowAttachment_Details"))
					{
						objStrip.Items["Seperator2"].Visible = false;
						objStrip.Items["mnu_ShowAttachment_Details"].Visible = false;
						objStrip.Items["mnu_FreeAttachment"].Visible = false;
					}

					if (objStrip.Items.ContainsKey("mnu_ShowAttachment_Details"))
					{
						objStrip.Items["Seperator2"].Visible = true;
						objStrip.Items["mnu_ShowAttachment_Details"].Visible = true;

						if (CurrentRowExternal != -1)
						{
							string sID = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
							// The focused attachment row is read into
							// mclsComplaint.FileAttachments so its LockID can be checked.
							mclsComplaint.FileAttachments.Read(sID, ZallaFen.ExHandler.enuExHandling.Always);
							// The free-attachment item is shown only when the focused attachment
							// has a non-empty LockID.
							if (!string.IsNullOrEmpty(ZallaFen.DataHandler.CString(mclsComplaint.FileAttachments.LockID)))
							{
								objStrip.Items["mnu_FreeAttachment"].Visible = true;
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
		private void mnu_Attachments_Refresh_Click(object sender, System.EventArgs e)
		{
			if (!mclsComplaint.IsNothing)
			{
				// Reloads the attachment grid for the current record's id; nothing happens when no
				// record is loaded.
				FillGridExternal(ZallaFen.DataHandler.CString(mclsComplaint.IdComplaint));
			}
		}
		private void mnu_ShowAttachment_Details_Click(object sender, System.EventArgs e)
		{
			DisplayExternalFileDetails();
		}
		private void mnu_FreeAttachment_Click(object sender, System.EventArgs e)
		{
			// Freeing an attachment needs edit mode and a focused row. The attachment is read
			// first so FreeExternalFile acts on the focused entry, and the grid is then reloaded
			// to show its new state.
			if (mclsComplaint.IsUpdateable && CurrentRowExternal != -1)
			{
				string sID = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
				mclsComplaint.FileAttachments.Read(sID, ZallaFen.ExHandler.enuExHandling.Always);

				DMSFunctions.FreeExternalFile(AppRoutines.GetDMSSettings(mclsAppSettings), mclsComplaint.FileAttachments, mclsAppSettings.IsDMSModulInstalled);

				FillGridExternal(mclsComplaint.IdComplaint.ToString());
			}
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
		private void btnDelete1_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!mclsComplaint.IsNothing)
				{
					if (CurrentRowExternal != -1)
					{
						// A separate FileAttachments object is used here, so
						// mclsComplaint.FileAttachments is left untouched by the delete.
						Tables.FileAttachments objAttachment = new Tables.FileAttachments(mclsAppSettings.Connection);

						string sIDatt = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
						objAttachment.Read(sIDatt, ZallaFen.ExHandler.enuExHandling.Always);

						// The full path is built before Delete because the record's FilePath and
						// FileName are the only source of the file location once the row is gone.
						string sFilepath = ZallaFen.Routines.AddSlashToPath(objAttachment.FilePath.ToString(), true) + objAttachment.FileName.ToString();

						// The file on disk is offered for deletion only after the database delete
						// succeeds, only if the file still exists, and only when the user answers
						// Yes.
						if (objAttachment.Delete(true))
						{
							FillGridExternal(mclsComplaint.IdComplaint.ToString());

							//Nachfragen, ob Datei ebenfalls im Dateisystem gelöscht werden soll
							if (System.IO.File.Exists(sFilepath))
							{
								if (mclsAppSettings.DisplayDialog("Wollen Sie die Datei im Dateisystem ebenfalls löschen ?") == DialogResult.Yes)
								{
									System.IO.File.Delete(sFilepath);
								}
							}
						}
					}
				}
			}
			catch (Exception e1)
			{
				mclsAppSettings.ExHandler.ShowException(e1);
			}
		}


		private void combX_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//Columns der Combi-Bx in die jeweilige Sprache übersetzen und ausblenden
			LookUpEdit objCombi = sender as DevExpress.XtraEditors.LookUpEdit;

			if (objCombi == null)
			{
				return;
			}

				// Columns are rebuilt from the data source each time the popup opens. Only the
				// display and value columns stay visible, with translated captions, and every
				// other column is hidden.
				objCombi.Properties.PopulateColumns();

				for (int i = 0; i < objCombi.Properties.Columns.Count; i++)
				{
					if (objCombi.Properties.Columns[i].FieldName == objCombi.Properties.DisplayMember ||
						objCombi.Properties.Columns[i].FieldName == objCombi.Properties.ValueMember)
					{
						objCombi.Properties.Columns[i].Caption = mclsAppSettings.Translate(objCombi.Properties.Columns[i].FieldName);
					}
					else
					{
						objCombi.Properties.Columns[i].Visible = false;
					}
				}
		}


		private void TabControlFailure_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
		{
			try
			{
				//Focus auf das erste Feld setzen für TAB-Steuerung
				ZallaFen.ScreenHandler.SelectFirstControl(TabControlFailure);

				//Bilderiste ermitteln, falls man direkt in das Image-Tab springt
				if (TabControlFailure.SelectedTabPage == TabPageImages && mbRefreshPictureTab == true)
				{
					// The picture list is loaded only when the images tab is opened while
					// mbRefreshPictureTab is set.
					MoveToFirstPicture();
				}
			}
			catch
			{
				;
			}
		}
		private void txtSuchfeld_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				// CancelEdit runs on each key press in the search field, before the Enter check,
				// and a false result ends the handler without searching.
				if (!CancelEdit())
				{
					return;
				}

				// Enter starts the search and is marked handled so the carriage return does not
				// reach the text box.
				if (e.KeyChar == '\r')
				{
					RecordSearch();
					e.Handled = true;
				}
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}



		private void gridViewTeam_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
		{
			// New team rows are tied to the loaded record by copying its IdComplaint into the row.
			gridViewTeam.GetDataRow(e.RowHandle)["IdComplaint"] = mclsComplaint.IdComplaint;
		}
		private void gridViewAction_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
		{
			Tables.Complaint_Action.ComplaintActionType	enRow;
			BandedGridView objView = (BandedGridView)sender;

			if (objView != null)
			{
				// The view name decides the action type: immediate → Immediate, planned →
				// Immedium, introduced → Upcoming, prevention → Furtherly. This matches the
				// SetupGridAction calls in InitializeForm, so renaming a view silently skips the
				// defaults through the default branch.
				switch (objView.Name)
				{
					case "gridViewActionImmediate":
							enRow = Tables.Complaint_Action.ComplaintActionType.Immediate;
						break;

					case "gridViewActionPlaned":
							enRow = Tables.Complaint_Action.ComplaintActionType.Immedium;
						break;

					case "gridViewActionIntroduced":
							enRow = Tables.Complaint_Action.ComplaintActionType.Upcoming;
						break;

					case "gridViewActionPrevention":
							enRow = Tables.Complaint_Action.ComplaintActionType.Furtherly;
						break;

					default:
						return;
				}

				DataRow objRow = objView.GetDataRow(e.RowHandle);

				// Each new action row gets the record's IdComplaint and its action type as an int,
				// so the rows from all four grids can be told apart.
				objRow["IdComplaint"] = mclsComplaint.IdComplaint;
				objRow["IdActionType"] = (int)enRow;
			}
		}

		private void grdExternalDocuments_DoubleClick(object sender, EventArgs e)
		{
			DisplayExternalFile(false);
		}




		private void btnSearchDoc_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The document search opens only when a document type is set (ReferToIdDocType is
				// not 0).
				if (ReferToIdDocType != 0)
				{
					frmDocsSearching objFrm = new frmDocsSearching(mclsAppSettings, true);
					objFrm.miParamIdCompany = ZallaFen.DataHandler.CInt(ptxtReferToIdCompany.Text);
					objFrm.miParamDocType = ReferToIdDocType;
					// A document id of "0" is not used as the search default.
					if (ptxtReferToIdDoc.Text != "0")
					{
						objFrm.msDefaultValue = ptxtReferToIdDoc.Text;
					}
					objFrm.Text = mclsDocs.DocText(ReferToIdDocType);
					objFrm.mbOnlyOpenDocs = true;
					objFrm.ShowDialog();
					string sID = objFrm.SelectedID;
					objFrm.Dispose();

					// An empty SelectedID, for example after the dialog is closed without a
					// choice, leaves the reference unchanged.
					if (sID != "")
					{
						ReadAndDisplayDoc(sID);
					}
				}
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}
		private void btnShowDoc_Click(object sender, System.EventArgs e)
		{
			try
			{
				int iDocType = ReferToIdDocType;
				string sIdDoc = ptxtReferToIdDoc.Text;
				string sCompany = ptxtReferToIdCompany.Text;

				// Only a numeric document id is read and printed as a merchandise document for the
				// entered company and type; any other id shows a message instead.
				if (ZallaFen.DataHandler.IsNumeric(sIdDoc))
				{
					Tables.DocsMerchandise objDoc = new Tables.DocsMerchandise(mclsAppSettings.Connection, ZallaFen.DataHandler.CInt(sCompany), iDocType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
					objDoc.AppPath = AppSettings.AppPath;
					objDoc.Read(sIdDoc, ZallaFen.ExHandler.enuExHandling.Always);
					AppRoutines.PrintDocument(objDoc, true, "", mclsAppSettings);
				}
				else
				{
					mclsAppSettings.DisplayMessage("Es können nur interne Dokumente angezeigt werden !");
				}
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}



		private void btnSearchAdress_Click(object sender, EventArgs e)
		{
			SearchAdress();
		}
		private void btnShowAdress_Click(object sender, EventArgs e)
		{
			ShowAdress();
		}
		private void btnSearchArticle_Click(object sender, EventArgs e)
		{
			SearchArticle();
		}
		private void btnShowArticle_Click(object sender, EventArgs e)
		{
			ShowArticle();
		}

		#endregion

		#region "Methods"

		//==========================================================================================
		//	Sonstige Prozeduren und Funktionen
		//==========================================================================================

		/// <summary>
		/// Initialisierungs-Routine
		/// Aufruf in Form_Load
		/// </summary>
		private void InitializeForm()
		{
			// mbIsInitialized makes the setup run only once even if Load fires again.
			if (mbIsInitialized == false)
			{
				//Filebrowser instanzieren
				this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
				this.openFileDialog1.FileName = "openFileDialog1";

				mclsAppSettings.Constants.FillListControl("COMPSTATE", pcmbComplaintState, "");
				mclsAppSettings.Constants.FillListControl("COMPTYPE", pcmbComplaintType, "");
				mclsAppSettings.Constants.FillListControl("COMPRESULT", pcmbComplaintResult, "");
				// The employee table is stored in mdtEmployees for later use by the form.
				mdtEmployees = mclsAppSettings.Employees.GarreVikTable();

				// Each band field is created and named before its Setup call runs. The four action
				// grids share one SetupGridAction routine that tells them apart by action type.
				gridBandExternal = new SDGridBand();
				gridBandExternal.Name = "gridBandExternal";
				SetupGridExternal();

				gridBandTeam = new SDGridBand();
				gridBandTeam.Name = "gridBandTeam";
				SetupGridTeam();

				gridBandActionImmediate = new SDGridBand();
				gridBandActionImmediate.Name = "gridBandActionImmediate";
				SetupGridAction(Tables.Complaint_Action.ComplaintActionType.Immediate);

				gridBandActionIntroduced = new SDGridBand();
				gridBandActionIntroduced.Name = "gridBandActionIntroduced";
				SetupGridAction(Tables.Complaint_Action.ComplaintActionType.Upcoming);

				gridBandActionPlaned = new SDGridBand();
				gridBandActionPlaned.Name = "gridBandActionPlaned";
				SetupGridAction(Tables.Complaint_Action.ComplaintActionType.Immedium);

				gridBandActionPrevention = new SDGridBand();
				gridBandActionPrevention.Name = "gridBandActionPrevention";
				SetupGridAction(Tables.Complaint_Action.ComplaintActionType.Furtherly);

				mclsAppSettings.TranslateSDCombiBoxColumns(this);

				//ContextMenüs zuordnen
				this.grdExternalDocuments.ContextMenuStrip			= mclsAppSettings.ContextMenue("GridStandard", false, false, true);
				this.grdActionImmediate.ContextMenuStrip			= mclsAppSettings.ContextMenue("GridStandard", false, false, true);
				this.grdActionIntroduced.ContextMenuStrip			= mclsAppSettings.ContextMenue("GridStandard", false, false, true);
				this.grdActionPlaned.ContextMenuStrip				= mclsAppSettings.ContextMenue("GridStandard", false, false, true);
				this.grdActionPrevention.ContextMenuStrip			= mclsAppSettings.ContextMenue("GridStandard",false, false, true);
				this.grdTeam.ContextMenuStrip						= mclsAppSettings.ContextMenue("GridStandard",false, false, true);
				this.chartCosts.ContextMenuStrip					= mclsAppSettings.ContextMenue("ChartStandard");

				//Lokalisierung für DevExpress-Controls setzen
				DevExpress.XtraEditors.Controls.Localizer.Active	= new ZallaFen.SDLocalizer();

				#region "CorrectContextMenue"

				CorrectContextMenue();

				#endregion

				// The form starts in display mode with no pending changes, and only then is it
				// marked as initialized.
				SwitchEditMode(false);
				IsModified = false;

				mbIsInitialized = true;
			}
		}



		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
			return new ZallaFen.XtraFormPainter(this, LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
		}
		protected override void Dispose( bool disposing )
		{
			// Form values are written to the settings before the components are disposed.
			mclsAppSettings.SetIniFormValues(this);

			if(disposing && (components != null)) 
			{
				components.Dispose();
			}

			base.Dispose( disposing );
		}

		/// <summary>
		/// Prüfung, ob Änderungen am aktuellen Datensatz vorgenommen wurden
		/// </summary>
		private bool CancelEdit()
		{
			// bRetVal starts as true, so with no pending changes the method discards the edit
			// state and returns true without prompting.
			bool bRetVal = true;

			try
			{
				if (IsModified)
				{
					// Yes returns the result of DetailsUpdate, No discards, and any other answer
					// (such as Cancel) returns false and keeps the form in edit mode.
					switch (mclsAppSettings.ExHandler.DlgSaveChanges())
					{
						case System.Windows.Forms.DialogResult.Yes:
							bRetVal = DetailsUpdate();
							break;

						case System.Windows.Forms.DialogResult.No:
							bRetVal = true;
							break;

						default:
							bRetVal = false;
							break;
					}
				}

				if (bRetVal == true)
				{
					// CancelUpdate and leaving edit mode happen only on a true result, so a failed
					// save leaves the user's edits in place.
					mclsComplaint.CancelUpdate();
					SwitchEditMode(false);
				}
				return bRetVal;
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);

				// On an exception the value reached so far is returned, which is still true unless
				// a branch above already set it to false.
				return bRetVal;
			}
		}
		public void RecordAdd()
		{
			// Adds a record with no address and no article preset.
			RecordAdd("", "");
		}
		public void RecordAdd(string sIdAdress, string sIdArticle)
		{
			try
			{
				// Pending changes are resolved first; cancelling the prompt stops the add.
				if (!CancelEdit())
				{
					return;
				}

				SwitchEditMode(false);

				mclsComplaint.Add();
				// The new record takes the company from the settings, and its reference company
				// defaults to that same company.
				mclsComplaint.IdCompany = mclsAppSettings.IdCompany;
				mclsComplaint.ReferToIdCompany = mclsComplaint.IdCompany;
				mclsComplaint.IdAdress = sIdAdress;
				mclsComplaint.IdArticle = sIdArticle;

				// The new values are displayed before EditMode is set to Add. Afterwards
				// IsModified is reset so the preset values do not count as user changes.
				RecordDisplay();
				mclsComplaint.EditMode = ZallaFen.TableHandler.enuEditModes.Add;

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
				// With no record loaded, one is read first so there is something to copy.
				if (mclsComplaint.IsNothing)
				{
					ReadAndDisplayRecord(ZallaFen.ExHandler.enuExHandling.Always);
				}

				// ChangesUpdated gates the copy; a false result ends it before any data changes.
				if (!ChangesUpdated())
				{
					return;
				}

				SwitchEditMode(false);

				string sID = mclsComplaint.IdComplaint.ToString();

				// After Copy the cursor moves to the last record, and that record is read and
				// displayed.
				mclsComplaint.Copy();
				mclsComplaint.MoveLast(ZallaFen.ExHandler.enuExHandling.Always);
				ReadAndDisplayRecord(ZallaFen.ExHandler.enuExHandling.Always);
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}
		public void RecordEdit()
		{
			try
			{
				// RecordEdit follows the same load-then-check order as RecordCopy before it
				// switches the record into edit mode.
				if (mclsComplaint.IsNothing)
				{
					ReadAndDisplayRecord(ZallaFen.ExHandler.enuExHandling.Always);
				}

				if (!ChangesUpdated())
				{
					return;
				}

				SwitchEditMode(false);

				mclsComplaint.Edit();
				SwitchEditMode(true);
				// Edit mode starts with IsModified cleared, so only later user input counts as a
				// change.
				IsModified = false;
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}
		private void DisplayChart()
		{
			try
			{
				// The chart is hidden and a wait cursor is shown while its only series is rebuilt.
				chartCosts.Visible = false;
				Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

				// Series[0] must exist. Its points are cleared and replaced by exactly two points,
				// internal cost at index 0 and external cost at index 1, each converted from the
				// editor's value with CDouble.
				chartCosts.Series[0].Points.Clear();

				SeriesPoint sp0 = new SeriesPoint("Interne Kosten", new object[] { ZallaFen.DataHandler.CDouble(ptxtCostsInternal.EditValue) }, 0);
				SeriesPoint sp1 = new SeriesPoint("Externe Kosten", new object[] { ZallaFen.DataHandler.CDouble(ptxtCostsExternal.EditValue) }, 1);

				chartCosts.Series[0].Points.AddRange(new SeriesPoint[] {sp0, sp1});

				Cursor.Current = System.Windows.Forms.Cursors.Default;
				chartCosts.Visible = true;
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
		#endregion

	}
}
