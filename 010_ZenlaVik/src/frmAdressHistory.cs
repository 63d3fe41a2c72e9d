/*
 * Edits one activity record that belongs to an address. The caller passes in the settings and the
 * record; Load fills the lists, time combos and attachment grid, then RecordDisplay,
 * ReadAndDisplayAdress and ReadAndDisplayAppointment copy the record into the controls in that
 * order. RecordUpdate is the single path that checks the controls and writes them back to the
 * record. Print, e-mail, task export, attachment linking and the new linked appointment each call
 * it first, so they always work on a saved record ID. Closing goes through CancelEdit, which asks
 * to save while the record is still updateable.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using DevExpress.XtraSpellChecker;
using DevExpress.XtraSpellChecker.Native;

using TXTextControl;

namespace ZenlaVik
{
	/// <summary>Erfassen und Bearbeiten einer Aktivität zu einer Adresse</summary>
	public partial class frmAdressHistory : XtraForm
	{
		#region class member
		/// <summary>
		/// Supplies the connection, exception handler, ini flags, employee and constant tables,
		/// images and licence checks used throughout the form.
		/// </summary>
		private AppSettings mclsAppSettings;
		/// <summary>
		/// Created in Init and then reused as a reader by ShowAdress, RecordPrint and
		/// CreateOutlookTask. Each Read moves its current row, so its contents cannot be relied on
		/// from one call to the next.
		/// </summary>
		private Tables.Adress mclsAdress;
		/// <summary>
		/// The record being edited, as handed in by the caller and exposed again through Activity.
		/// All saves, edits and reads on the form go through this instance.
		/// </summary>
		private Tables.Adress_History mclsHistory;
		/// <summary>
		/// Attachment table helper. LinkExternalFile receives it, and DisplayExternalFile,
		/// DisplayExternalFileDetails and strip_Opening read the focused grid row into it,
		/// replacing whatever row it held before.
		/// </summary>
		private Tables.FileAttachments mclsFileAttachments;
		/// <summary>
		/// Set by every successful RecordUpdate and never cleared in this class, so after the form
		/// closes the caller can tell whether at least one save happened.
		/// </summary>
		public bool mbRecordUpdated;
		/// <summary>
		/// Guard for RecordPrint: set once the report template is loaded and cleared in its finally
		/// block. If it is found cleared after the message pump runs, the print is aborted.
		/// </summary>
		private bool mbIsRunning = false;
		#endregion


		#region Konstruktoren und Destruktoren

		/// <summary>
		/// The order matters. SetFormValues runs before InitializeComponent creates the controls,
		/// and SetupForm runs after it, so SetupForm sees the whole control tree. Init needs
		/// mclsAppSettings already assigned because it reads its Connection.
		/// </summary>
		public frmAdressHistory (AppSettings clsX, Tables.Adress_History clsHistory)
		{
			// Set up the values on the form
			mclsAppSettings = clsX;
			// Runs before the designer code, so it acts on the bare form rather than on its
			// controls.
			mclsAppSettings.SetFormValues(this);

			// Required for the designer.
			InitializeComponent();

			// Set up global form settings
			mclsAppSettings.SetupForm(this);

			// Aktivität übernehmen
			mclsHistory = clsHistory;

			// Registers spell checking for the custom text box and creates the address and
			// attachment helpers on the shared connection.
			Init();
		}


		#endregion


		#region private,intern,.. Properties

		/// <summary>
		/// Index of the first selected row in the attachment grid. Any exception from the helper,
		/// for example indexing an empty selection, yields -1, which every caller treats as
		/// "nothing selected".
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
			set { ZallaFen.SDGridHelper.SetSelectedRowIndex(grdExternalDocuments, value); }
		}

		#endregion


		#region public Properties

		/// <summary>
		/// Returns the same instance passed to the constructor, so the caller sees every field that
		/// RecordUpdate wrote.
		/// </summary>
		public Tables.Adress_History Activity
		{
			get { return mclsHistory; }
		}

		#endregion


		#region private Tools, Functions, Events, ...

		/// <summary>
		/// Replaces the default border painter with one that draws the caption in the global
		/// default font.
		/// </summary>
		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
			return new ZallaFen.XtraFormPainter(this, base.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
		}

		/// <summary>
		/// interner Init
		/// </summary>
		private void Init()
		{
			// Add Global SpellChecker Settings for ZallaFen.Controls.IO.SDTextBox control 
			SpellCheckTextControllersManager.Default.RegisterClass(typeof(ZallaFen.Controls.IO.SDTextBox), typeof(SimpleTextBoxTextController));
			// Together with the controller registration, this makes the spell checker treat
			// SDTextBox like a plain text box.
			SpellCheckTextBoxBaseFinderManager.Default.RegisterClass(typeof(ZallaFen.Controls.IO.SDTextBox), typeof(TextBoxFinder));

			// Init runs only from the constructor, so this is always true there; the check just
			// avoids replacing an existing reader.
			if (mclsAdress == null)
			{
				mclsAdress = new Tables.Adress(mclsAppSettings.Connection);
			}

			mclsFileAttachments = new Tables.FileAttachments(mclsAppSettings.Connection);
		}


		/// <summary>
		/// Releases the helper still held when CreateOutlookTask failed before its own Dispose. It
		/// is called only from FormClosing once the close is not cancelled. Errors are shown but do
		/// not stop the close.
		/// </summary>
		private void DiposeResources()
		{
			try
			{
				// nicht mehr verwendete Objektinstanzen entsorgen
				if (mHelper != null)
				{
					mHelper.Dispose();
					mHelper = null;
				}
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}


		/// <summary>
		/// anzeige Adresse
		/// </summary>
		private void ShowAdress()
		{
			try
			{
				// The address form opens only when the typed ID reads successfully. It receives
				// the ID through mbDefaultIdAdress, runs modally, and the using block disposes it.
				if (mclsAdress.Read(ptxtIdAdress.Text))
				{
					using (frmAdress frm = new frmAdress(mclsAppSettings))
					{
						// DefaultId
						frm.mbDefaultIdAdress = ptxtIdAdress.Text;

						frm.ShowInTaskbar = false;
						frm.ShowDialog();
					}
				}
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}

		}

		/// <summary>
		/// Adresssuche starten
		/// </summary>
		private void SearchAdress()
		{
			try
			{
				// The search dialog starts with the current ID text as its search value and runs
				// modally.
				frmAdressSearching frmDlg = new frmAdressSearching(mclsAppSettings, true);

				frmDlg.msSearchValue = ptxtIdAdress.Text;

				frmDlg.ShowDialog();

				// SelectedID is read before Dispose. A null or empty result means the search was
				// left without a choice, and the current address is kept.
				string strTmpValue = frmDlg.SelectedID;
				frmDlg.Dispose();

				if (!string.IsNullOrEmpty(strTmpValue))
				{
					ptxtIdAdress.Text = strTmpValue;
					// Refreshes the name labels and the contact list for the newly chosen address.
					ReadAndDisplayAdress();
				}

			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		/// <summary>
		/// Saves the record, fills the "adress_history_single" report template with the activity,
		/// address, employee, contact and type values, then either prints and disposes the editor
		/// or leaves it open as a preview. Returns false when the save fails, a print is already
		/// running, the editor closed itself during construction, or any step throws.
		/// </summary>
		private bool RecordPrint(bool bPreview)
		{
			frmReportsEditor frmDlg = null;

			try
			{
				if (!RecordUpdate())
					return false;

				if (mbIsRunning)
				{
					return false;
				}

				System.Windows.Forms.FormWindowState eWindowState = FormWindowState.Normal;

				frmDlg = new frmReportsEditor(mclsAppSettings, "adress_history_single", "?");
				// The report editor can dispose itself while it is being constructed; then there
				// is nothing to fill.
				if (frmDlg.IsDisposed)
				{
					return false;
				}

				// The editor is shown minimized and then hidden, so it exists as a window while
				// the template loads without appearing. The saved window state is restored for the
				// preview.
				eWindowState = frmDlg.WindowState;
				frmDlg.Text = "Aktivitäten";
				frmDlg.WindowState = FormWindowState.Minimized;
				frmDlg.Show();
				frmDlg.Visible = false;

				frmDlg.TemplateLoad();

				mbIsRunning = true;

				System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
				TXTextControl.ServerTextControl txServ = frmDlg.SDTextControl.ServerControl;

				// Datum im Report einsetzen
				DateTime dtime;
				dtime = DateTime.Now;

				// Field number 100 in the template receives the current timestamp.
				frmDlg.SDTextControl.FieldTextSetF(txServ, 100, dtime);

				mclsHistory.ID.ToString();

				// Starts from the record's own parameter string and adds named values.
				// FieldTextSet below writes them all into the template fields in one pass.
				ZallaFen.ParamString pstDummy = mclsHistory.ParamString;

				// The report is stored as RTF; the template gets it converted to plain text.
				pstDummy.SetValue("Report", ZallaFen.Routines.ConvertRTFToPlainText(mclsHistory.Report.ToString()));
				// Begin and end appear twice: as times through ToShortTimeString, for example
				// 09:15 and 10:15, and as days through ToShortDateString in the current culture.
				pstDummy.SetValue("DateOfReport", ZallaFen.DataHandler.CDate(mclsHistory.DateOfReport).ToShortTimeString());
				pstDummy.SetValue("DateOfReportEnd", ZallaFen.DataHandler.CDate(mclsHistory.DateOfReportEnd).ToShortTimeString());
				pstDummy.SetValue("DateOfReportDay", ZallaFen.DataHandler.CDateOnly(mclsHistory.DateOfReport).ToShortDateString());
				pstDummy.SetValue("DateOfReportEndDay", ZallaFen.DataHandler.CDateOnly(mclsHistory.DateOfReportEnd).ToShortDateString());

				pstDummy.SetValue("IdAdress", mclsHistory.IdAdress);
				pstDummy.SetValue("Subject", mclsHistory.Subject);

				// The address fields are added only when the address row is found; otherwise these
				// keys keep whatever the parameter string already had.
				if(mclsAdress.Read(mclsHistory.IdAdress.ToString()))
				{
					pstDummy.SetValue("CompanyName1", mclsAdress.CompanyName1);
					pstDummy.SetValue("CompanyName2", mclsAdress.CompanyName2);
					pstDummy.SetValue("Street", mclsAdress.Street);
					pstDummy.SetValue("Zip", mclsAdress.Zip);
					pstDummy.SetValue("City", mclsAdress.City);
					pstDummy.SetValue("Phone", mclsAdress.Phone);
					pstDummy.SetValue("Phone2", mclsAdress.Phone2);
					pstDummy.SetValue("CellPhone", mclsAdress.CellPhone);
					pstDummy.SetValue("Email", mclsAdress.Email);
				}

				// Employee names are written as "Surname, Forename". They are cleared only when
				// the ID is empty; an ID that does not read adds nothing for that key.
				if (!string.IsNullOrEmpty(mclsHistory.IdEmployee1.ToString()))
				{
					if (mclsAppSettings.Employees.Read(mclsHistory.IdEmployee1.ToString()))
					{
						pstDummy.SetValue("Employee1Name", mclsAppSettings.Employees.Surname.ToString() + ", " + mclsAppSettings.Employees.Forename.ToString());
					}
				}
				else
				{
					pstDummy.SetValue("Employee1Name", "");
				}

				if (!string.IsNullOrEmpty(mclsHistory.IdEmployee2.ToString()))
				{
					if (mclsAppSettings.Employees.Read(mclsHistory.IdEmployee2.ToString()))
					{
						pstDummy.SetValue("Employee2Name", mclsAppSettings.Employees.Surname.ToString() + ", " + mclsAppSettings.Employees.Forename.ToString());
					}
				}
				else
				{
					pstDummy.SetValue("Employee2Name", "");
				}

				// The contact gets an empty value both when no contact ID is set and when the ID
				// does not read.
				if (!string.IsNullOrEmpty(mclsHistory.IdAdressContact.ToString()))
				{
					if (mclsAdress.Contacts.Read(mclsHistory.IdAdressContact.ToString()))
					{
						pstDummy.SetValue("AdressContact", mclsAdress.Contacts.Surname.ToString() + ", " + mclsAdress.Contacts.Forename.ToString());
					}
					else
					{
						pstDummy.SetValue("AdressContact", "");
					}
				}
				else
				{
					pstDummy.SetValue("AdressContact", "");
				}

				// The type label defaults to empty and is replaced by the Lettering of the
				// matching constant in the ADDHISTTYPE group when that constant is found.
				pstDummy.SetValue("HistoryType", "");
				if (!string.IsNullOrEmpty(mclsHistory.IdHistoryType.ToString()))
				{
					if (mclsAppSettings.Constants.Read("ADDHISTTYPE", ZallaFen.DataHandler.CInt(mclsHistory.IdHistoryType)))
					{
						pstDummy.SetValue("HistoryType", mclsAppSettings.Constants.Lettering.ToString());
					}
				}

				ZallaFen.Controls.IO.SDTextControlFunctions.FieldTextSet(txServ, AppRoutines.CParamString2TxParamString(pstDummy));

				// Pumps pending messages before continuing. If mbIsRunning was cleared meanwhile,
				// the print is aborted with the "entry aborted" message through the catch block,
				// which disposes the editor.
				Application.DoEvents();

				if (!mbIsRunning)
				{
					mclsAppSettings.ExHandler.ThrowException(ZallaFen.ExHandler.enuMsgNoPs.ggfEntryManuallyAborted);
				}

				System.Windows.Forms.Cursor.Current = Cursors.Default;

				// Copies the filled server document into the visible editor. IsModified is reset
				// so the editor does not ask to save text it generated itself.
				frmDlg.SDTextControl.AcceptFromServerControl();
				frmDlg.IsModified = false;

				// When printing, the editor is printed and disposed at once. For a preview it is
				// made visible in its original window state with the caret at the start, and stays
				// open on its own.
				if (!bPreview)
				{
					frmDlg.DocumentPrint(false);
					frmDlg.Dispose();
				}
				else
				{
					frmDlg.Visible = true;
					frmDlg.WindowState = eWindowState;
					frmDlg.SDTextControl.CursorHome();
				}

				frmDlg.Loading = false;

				return true;
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);

				if (frmDlg != null)
					frmDlg.Dispose();

				return false;
			}
			finally
			{
				// Runs for every exit path, including the early returns, so the cursor and the
				// guard flag are always reset.
				System.Windows.Forms.Cursor.Current = Cursors.Default;

				mbIsRunning = false;
			}
		}

		/// <summary>
		/// grid mit externen Dokumenten abfüllen
		/// </summary>
		/// <param name="sID">Id der Gespräches</param>
		private void FillGrid(string sID)
		{
			try
			{
				// Selects the attachments linked to this activity by source table, field and ID.
				// Single quotes in the ID are doubled, so O'1 becomes 'O''1', and a null ID
				// becomes an empty string.
				string sSQl = Tables.FileAttachments.GetSqlSelect(false, mclsAppSettings.mDatabaseType) +
							"\tWHERE SourceTable='tblAdress_History' AND SourceField='ID' AND SourceId='" + (sID ?? "").Replace("'", "''") + "'";

				IDataAdapter adTmp = ZallaFen.DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, sSQl);
				DataSet dstDocs = new DataSet();

				adTmp.Fill(dstDocs);

				// The grid is hidden while it is bound to a freshly filled DataSet; every call
				// replaces the previous binding.
				grdExternalDocuments.Visible = false;
				grdExternalDocuments.DataSource = dstDocs.Tables[0];
				grdExternalDocuments.Visible = true;
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}


		/// <summary>
		/// grid mit externen Dokumenten Spalten einrichten
		/// </summary>
		private void SetupGrid()
		{
			try
			{
				// Clears both the band and the view columns first, so a repeated call does not add
				// duplicate ID, path and name columns.
				this.gridBandExternal.Columns.Clear();
				this.GridViewExternal.Columns.Clear();

				ZallaFen.SDGridHelper.AddGridColumn(this.GridViewExternal, this.gridBandExternal, AppRoutines.GetDefaultColumn("IdAuto", "ID", true, 40, false));
				ZallaFen.SDGridHelper.AddGridColumn(this.GridViewExternal, this.gridBandExternal, AppRoutines.GetDefaultColumn("FilePath", "Pfad", true, 240, false));
				ZallaFen.SDGridHelper.AddGridColumn(this.GridViewExternal, this.gridBandExternal, AppRoutines.GetDefaultColumn("FileName", "Dateiname", true, 160, false));

				// With the DMS module, a state column is added, and the rows are colored by state
				// through two format conditions: value 1 uses the edit color and value 2 uses the
				// locked color.
				if (mclsAppSettings.IsDMSModulInstalled)
				{
					DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn oColumnStatus = AppRoutines.GetDefaultColumn("IdState", "IdStatus", false, 30, false);

					ZallaFen.SDGridHelper.AddGridColumn(this.GridViewExternal, this.gridBandExternal, oColumnStatus);


					DevExpress.XtraGrid.StyleFormatCondition oStyleFormatCondition1 = ZallaFen.SDGridHelper.GetStyleFormatCondition(System.Drawing.Color.Empty, FENTEVO.DMSFunctions.DMSEditColor);
					oStyleFormatCondition1.Column = (DevExpress.XtraGrid.Columns.GridColumn)oColumnStatus;

					oStyleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
					oStyleFormatCondition1.Value1 = 1;

					GridViewExternal.FormatConditions.Add(oStyleFormatCondition1);


					DevExpress.XtraGrid.StyleFormatCondition oStyleFormatCondition2 = ZallaFen.SDGridHelper.GetStyleFormatCondition(System.Drawing.Color.Empty, FENTEVO.DMSFunctions.DMSLockedColor);

					oStyleFormatCondition2.Column = (DevExpress.XtraGrid.Columns.GridColumn)oColumnStatus;

					oStyleFormatCondition2.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
					oStyleFormatCondition2.Value1 = 2;

					GridViewExternal.FormatConditions.Add(oStyleFormatCondition2);


					ZallaFen.SDGridHelper.AddGridColumn(this.GridViewExternal, this.gridBandExternal, AppRoutines.GetDefaultColumn("StateDescription", "Status", true, 70, false));

					// The handler applies the same two colors to rows that are selected or
					// focused.
					GridViewExternal.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(GridViewExternal_RowCellStyle);
				}

				// The band is attached only after all of its columns have been added.
				this.GridViewExternal.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { this.gridBandExternal });

			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		/// <summary>
		/// Builds plain text with one "Label: value" line for each filled field, followed by a
		/// blank line. For example, a subject Call with only a begin value gives "Betreff: Call",
		/// then "Beginn: …", then an empty line. Any exception returns an empty string.
		/// </summary>
		private string GetEmailText()
		{
			try
			{
				string sMessage = "";

				if (ptxtSubject.Text != "")
					sMessage = "Betreff: " + ptxtSubject.Text + Environment.NewLine;
				
				// Combi boxes are tested on their Text, which holds the value, but print
				// LookUpEdit.Text, the display text the user sees.
				if (pcbiHistoryTypes.Text != "")
					sMessage = sMessage + "Aktivitätstyp: " + pcbiHistoryTypes.LookUpEdit.Text + Environment.NewLine;

				// Begin and end use the editor value's ToString, so they show in the current
				// culture's full date and time format.
				if (pteDatBegin.EditValue != null)
					sMessage = sMessage + "Beginn: "+ pteDatBegin.EditValue.ToString() + Environment.NewLine;

				if (pteDatEnd.EditValue != null)
					sMessage = sMessage + "Ende: " + pteDatEnd.EditValue.ToString() + Environment.NewLine;
				
				// Line breaks are removed so the whole report fits on the single "Text:" line.
				if (sdTextControl1.TextControl.Text != "")
					sMessage = sMessage + "Text: " + sdTextControl1.TextControl.Text.Replace(Environment.NewLine, "") + Environment.NewLine;
				
				if (pcbiEmployees1.Text != "")
					sMessage = sMessage + "Mitarbeiter 1: " + pcbiEmployees1.LookUpEdit.Text + Environment.NewLine;
				
				if (pcbiEmployees2.Text != "")
					sMessage = sMessage + "Mitarbeiter 2: " + pcbiEmployees2.LookUpEdit.Text + Environment.NewLine;
				
				// A contact value of "0" is treated the same as no contact.
				if(pcmbAdressContact.Text != "" && pcmbAdressContact.Text != "0")
					sMessage = sMessage + "Ansprechpartner: " + pcmbAdressContact.LookUpEdit.Text + Environment.NewLine;

				sMessage += Environment.NewLine;
				
				return sMessage;
			}
			catch(Exception)
			{
				return "";
			}
		}

		/// <summary>
		/// Saves the record, reloads the form and reopens the record for editing, then mails the
		/// activity text and all linked files to the address's e-mail. Without a readable address
		/// it returns silently. Depending on the ini flags, it either hands the mail straight to a
		/// client or opens the program's own e-mail form for further editing.
		/// </summary>
		private void SendAsEmail()
		{
			try
			{
				if (RecordUpdate() == false)
					return;

				// RecordDisplay reloads the controls from the saved record, and Edit reopens it
				// for changes, so the user can keep working after the save.
				RecordDisplay();

				mclsHistory.Edit();

				Tables.Adress clsAdress = new Tables.Adress(mclsAppSettings.Connection);
				if (!clsAdress.Read(ptxtIdAdress.Text))
				{
					return;
				}


				// The attachments are looked up by this record's table name and ID, the same keys
				// FillGrid uses.
				DataTable dtblAttachments = mclsFileAttachments.Query(mclsHistory.Tablename, "ID", mclsHistory.ID.ToString());

				string sEmailText = GetEmailText();


				// Direct sending applies when any client has both its use flag and its direct-send
				// flag set. The pairs are combined with &, which on bool gives the same result as
				// && but evaluates both sides.
				if ((mclsAppSettings.IniValues.Email_UseThunderbird & mclsAppSettings.IniValues.Email_ThunderbirdDirectSend) ||
					(mclsAppSettings.IniValues.Email_UseSimpleMapi & mclsAppSettings.IniValues.Email_MapiDirectSend) ||
					(mclsAppSettings.IniValues.Email_UseConsolidate & mclsAppSettings.IniValues.Email_ConsolidateDirectSend))
				{
					// *** mail programm sofort öffnen ***

					string[] sAttachments = new string[dtblAttachments.Rows.Count];

					// Each attachment becomes a full path: the stored folder passed through
					// AddSlashToPath, followed by the file name.
					for (int i = 0; i < dtblAttachments.Rows.Count; i++)
					{
						sAttachments[i] = ZallaFen.Routines.AddSlashToPath(dtblAttachments.Rows[i]["FilePath"].ToString(), true) + dtblAttachments.Rows[i]["FileName"].ToString();
					}

					// The client is chosen by flag in a fixed order: Email_UseThunderbird first,
					// then Email_UseConsolidate, and Simple MAPI otherwise.
					if (mclsAppSettings.IniValues.Email_UseThunderbird)
					{
						ZallaFen.Thunderbird.SendMail(ZallaFen.DataHandler.CString(clsAdress.Email), "", "", "Aktivität", sEmailText, sAttachments, true, true);
					}
					else if (mclsAppSettings.IniValues.Email_UseConsolidate)
					{
						ZallaFen.Consolidate.SendMail(ZallaFen.DataHandler.CString(clsAdress.Email), "", "", "Aktivität", sEmailText, sAttachments);
					}
					else
					{
						AppRoutines.SendMailSimpleMapi(ZallaFen.DataHandler.CString(clsAdress.Email), "Aktivität", sEmailText, sAttachments, true );
					}
				}
				else
				{
					// *** Mail Programm anzeigen ***
					frmEMails frm = new frmEMails(mclsAppSettings, (int)Routines.DocumentTypes.EMailSent);
					// The e-mail form is shown without waiting for it. Doc.Add must create the new
					// document before its fields are set, and RecordAdd runs only after address,
					// salutation, recipient, subject and text are filled.
					frm.Show();
					ZallaFen.ScreenHandler.BringOpenFormToFront(frm);
					frm.Doc.Add();
					frm.Doc.IdAdress = clsAdress.ID;

					frm.Doc.Salutation = clsAdress.Salutation;
					frm.Doc.Recipient.Email = ZallaFen.DataHandler.CString(clsAdress.Email);
					frm.Doc.Subject = "Aktivität";
					frm.msEmailText = sEmailText;
					frm.RecordAdd();

					// Datei anhänge aus der Datenbank auslesen und an das E-Mail übergeben
					for (int i = 0; i < dtblAttachments.Rows.Count; i++)
					{
						// Attachments are added to the open e-mail with the same path building as
						// in the direct-send branch.
						string sFilename = ZallaFen.Routines.AddSlashToPath(dtblAttachments.Rows[i]["FilePath"].ToString(), true) + dtblAttachments.Rows[i]["FileName"].ToString();

						frm.ListViewAttachmentsAddItem(sFilename, "");
					}
				}
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		private void RecordDisplay()
		{
			try
			{
				// DisplayAtForm fills the data-bound controls through their DataField names.
				mclsHistory.DisplayAtForm(this);

				if (string.IsNullOrEmpty(pcbiHistoryTypes.Text))
				{
					// A record without a type gets the first list entry, so RecordUpdate's type
					// check passes for a new activity.
					pcbiHistoryTypes.SelectFirstItem();
				}

				// In the demo version the begin date cannot be changed.
				pteDatBegin.Enabled = !mclsAppSettings.IsDemoversion;

				// Date and time are set only when the stored value is a valid date; the time
				// combos get the short time format, for example 09:15.
				if (ZallaFen.DataHandler.IsDate(mclsHistory.DateOfReport))
				{
					pteDatBegin.EditValue = System.Convert.ToDateTime(mclsHistory.DateOfReport);
					cmbBeginsTime.Text = ZallaFen.DataHandler.FormatValue(System.Convert.ToDateTime(mclsHistory.DateOfReport), "t");
				}

				if (ZallaFen.DataHandler.IsDate(mclsHistory.DateOfReportEnd))
				{
					pteDatEnd.EditValue = System.Convert.ToDateTime(mclsHistory.DateOfReportEnd);
					cmbEndsTime.Text = ZallaFen.DataHandler.FormatValue(System.Convert.ToDateTime(mclsHistory.DateOfReportEnd), "t");
				}

				FillGrid(mclsHistory.ID.ToString());

				string sTxReport = mclsHistory.Report.ToString();

				if (!string.IsNullOrEmpty(sTxReport))
				{
					// Selecting everything first makes Selection.Load replace the whole content
					// instead of inserting at the caret. Text that is neither RTF nor HTML leaves
					// the editor unchanged.
					sdTextControl1.TextControl.SelectAll();
					if (ZallaFen.Routines.IsRTFMail(sTxReport))
					{
						sdTextControl1.TextControl.Selection.Load(sTxReport, TXTextControl.StringStreamType.RichTextFormat);
					}
					else if (ZallaFen.Routines.IsHtmlMail(sTxReport))
					{
						sdTextControl1.TextControl.Selection.Load(sTxReport, TXTextControl.StringStreamType.HTMLFormat);
					}
				}
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}


		/// <summary>
		/// Turns on spell checking, language detection and hyphenation only when the ini flag asks
		/// for it. An exception on the first try leads to exactly one retry; a second failure is
		/// only logged, not shown.
		/// </summary>
		private void SetSpellChecker(bool bFirstTry)
		{
			try
			{
				if (mclsAppSettings.IniValues.Program_UseSpellChecking)
				{
					sdTextControl1.TextControl.IsSpellCheckingEnabled = true;
					sdTextControl1.TextControl.IsLanguageDetectionEnabled = true;
					sdTextControl1.TextControl.IsHyphenationEnabled = true;
					sdTextControl1.TextControl.SpellChecker = mclsAppSettings.SDTXSpellChecker;
				}
			}
			catch (Exception exc)
			{
				if (bFirstTry)
				{
					SetSpellChecker(false);
				}
				else
				{
					mclsAppSettings.ExHandler.WriteException(exc);
				}
			}
		}

		/// <summary>
		/// Adresse lesen und anzeigen
		/// </summary>
		private void ReadAndDisplayAdress()
		{
			try
			{
				// Uses its own Adress instance, so mclsAdress keeps its current row.
				Tables.Adress clsAdress = new Tables.Adress(mclsAppSettings.Connection);

				// The contact is cleared first, so no contact of a previous address stays
				// selected.
				pcmbAdressContact.Text = "";
				if (clsAdress.Read(ptxtIdAdress.Text))
				{
					ptxtAdressName1.Text = clsAdress.CompanyName1.ToString();
					ptxtAdressName2.Text = clsAdress.CompanyName2.ToString();

					// The contact list is filled for this address, then the saved contact ID of
					// the record is selected in it.
					clsAdress.Contacts.FillListControlForeAndSurename(clsAdress.ID.ToString(), pcmbAdressContact);

					pcmbAdressContact.Text = mclsHistory.IdAdressContact.ToString();
				}
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		private void ReadAndDisplayAppointment()
		{
			try
			{
				ZenlaVik.Tables.Appointments clsAppointments = new ZenlaVik.Tables.Appointments(mclsAppSettings.Connection);

				// Shows the subject of the linked appointment in the read-only field. An ID that
				// does not read leaves the field unchanged.
				if (clsAppointments.Read(ptxtIdAppointment.Text))
				{
					ptxtSubjectAppointment.Text = clsAppointments.Subject.ToString();
				}
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		private void SearchAppointment()
		{
			string strTmp;

			try
			{
				// Neue Suche aufrufen
				frmAppointmentSearching frmDlg = new frmAppointmentSearching(mclsAppSettings, true);

				string strTmpWert = "";

				// Without a linked appointment, the search starts from the address ID; otherwise
				// it starts from the appointment ID.
				if (ptxtIdAppointment.Text == "")
				{
					strTmpWert = ptxtIdAdress.Text;
				}
				else
				{
					strTmpWert = ptxtIdAppointment.Text;
				}

				frmDlg.msSearchValue = strTmpWert;

				// When an address is set, the search is also limited to that address.
				if (ptxtIdAdress.Text != "")
				{
					frmDlg.IdAdress = ptxtIdAdress.Text;
				}


				frmDlg.ShowDialog();
				strTmp = frmDlg.SelectedID;

				frmDlg.Dispose();

				// Only a non-empty selection replaces the linked appointment and refreshes its
				// subject.
				if (strTmp != "")
				{
					ptxtIdAppointment.Text = strTmp;
					ReadAndDisplayAppointment();
				}
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		/// <summary>
		/// file verknüpfen
		/// </summary>
		private void LinkExternalFiles()
		{
			try
			{
				// The record is saved first, so it has an ID that the new attachments can point
				// to.
				if (RecordUpdate())
				{
					openFileDialog1.Title = "Externe Datei";
					openFileDialog1.Filter = "Alle Dateien (*.*)|*.*";
					openFileDialog1.CheckFileExists = true;
					openFileDialog1.Multiselect = true;
					openFileDialog1.FileName = "";

					if (openFileDialog1.ShowDialog() == DialogResult.OK)
					{
						for (int i = 0; i < openFileDialog1.FileNames.Length; i++)
						{
							// Each chosen file is linked to this record's table, the ID field and
							// the ID, under the "Activities" category.
							AppRoutines.LinkExternalFile(mclsAppSettings, mclsFileAttachments, openFileDialog1.FileNames[i], mclsHistory.Tablename, "ID", mclsHistory.ID.ToString(), "Activities");
						}

						FillGrid(mclsHistory.ID.ToString());
					}

					// Runs whether or not files were chosen, reopening the record that
					// RecordUpdate saved.
					mclsHistory.Edit();
				}
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		/// <summary>
		/// datei von Scanner verlinken
		/// </summary>
		private void LinkFromScanner()
		{
			// Needs the "Dokumentenmanagement" licence, then saves the record. Each scanned file
			// is linked like a chosen file, and the grid is reloaded only when at least one scan
			// came back.
			try
			{
				//Demo handling ******************************************
				if (!mclsAppSettings.DemoLicenceHandler("Dokumentenmanagement"))
				{
					return;
				}
				//********************************************************

				if (RecordUpdate())
				{
					List<SDScanner.ScanFile> lstScn = AppRoutines.GetScanFiles(mclsAppSettings.OpticalStyle);

					if (lstScn.Count > 0)
					{
						for (int i = 0; i < lstScn.Count; i++ )
						{
							AppRoutines.LinkExternalFile(mclsAppSettings, mclsFileAttachments, lstScn[i], mclsHistory.Tablename, "ID", mclsHistory.ID.ToString(), "Activities");
						}

						FillGrid(mclsHistory.ID.ToString());
					}

					mclsHistory.Edit();
				}
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}


		/// <summary>
		/// Anzeige Externe Datei. Kann für lesen oder zum bearbeiten angezeigt werden
		/// </summary>
		/// <param name="bEdit">bei "true" wird im Editiermodus geöffnet (wenn keine DMS Komponente installiert)</param>
		private void DisplayExternalFile(bool bEdit)
		{
			string sID;

			try
			{
				// Does nothing without a selected row; otherwise it reads the focused row's
				// attachment by IdAuto.
				if (CurrentRowExternal == -1)
				{
					return;
				}

				sID = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
				mclsFileAttachments.Read(sID);

				// The DMS flag and bEdit decide how the file is opened: double-click passes false,
				// the edit button true.
				AppRoutines.EditExternalFile(mclsAppSettings, mclsFileAttachments, mclsAppSettings.IsDMSModulInstalled, bEdit);

				// Only with DMS is the grid reloaded afterwards, so the state column shows the
				// result of the open.
				if (mclsAppSettings.IsDMSModulInstalled)
				{
					FillGrid(mclsHistory.ID.ToString());
				}
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		/// <summary>
		/// externe Dokument Details anzeigen
		/// </summary>
		private void DisplayExternalFileDetails()
		{
			bool bIsOk;
			string sID;

			try
			{
				if (CurrentRowExternal == -1)
				{
					return;
				}

				sID = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
				mclsFileAttachments.Read(sID);

				bIsOk = false;

				// The details dialog is modal and is disposed by the using block. Its OK flag is
				// copied out before disposal and decides whether the grid is reloaded.
				using (FENTEVO.frmFileAttachments_Details frmDetails = new FENTEVO.frmFileAttachments_Details(AppRoutines.GetDMSSettings(mclsAppSettings), mclsFileAttachments))
				{
					frmDetails.ShowDialog();

					bIsOk = frmDetails.mbOkClicked;
				}

				if (bIsOk)
				{
					FillGrid(mclsHistory.ID.ToString());
				}
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		private void ShowAppointment()
		{
			try
			{
				ZenlaVik.Tables.Appointments clsAppointment = new ZenlaVik.Tables.Appointments(mclsAppSettings.Connection);

				if (clsAppointment.Read(ptxtIdAppointment.Text))
				{
					string strTmpValue;

					// In the enterprise version the appointment form gets the user ID, with zero
					// turned into a space by Zero2Space; otherwise it gets an empty string. The
					// same flag controls whether the employee may be changed.
					if (mclsAppSettings.IsEnterpriseVersion)
					{
						strTmpValue = ZallaFen.DataHandler.Zero2Space(mclsAppSettings.UserId);
					}
					else
					{
						strTmpValue = "";
					}

					frmAppointment frm = new frmAppointment(mclsAppSettings, strTmpValue);

					frm.mbAllowChangeIdEmployee = mclsAppSettings.IsEnterpriseVersion;

					// Loads the appointment, puts it into edit mode and shows it without waiting.
					frm.RecordReadAndDisplay(clsAppointment.ID.ToString());
					frm.RecordEdit();
					frm.Show();
				}
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}

		}

		/// <summary>
		/// cancel
		/// </summary>
		/// <returns>"true" wenn fortfahren</returns>
		private bool CancelEdit()
		{
			// True means the close may go on. Without pending changes it returns true with no
			// prompt. Yes saves and returns the save result, No returns true, and any other answer
			// returns false. An exception is shown and also returns true.
			bool bReturn = true;

			try
			{
				// The save prompt appears while the record is still in edit mode, also after a
				// save on the way (e-mail, print, attachments); Ok ends the edit mode after its save.
				if (mclsHistory.IsUpdateable)
				{
					switch (mclsAppSettings.ExHandler.DlgSaveChanges())
					{
						case DialogResult.Yes:
							if (!RecordUpdate())
							{
								return false;
							}
							else
							{
								return true;
							}
						case DialogResult.No:
							return true;       //do not save and continue;  
						default:
							return false;         //cancel 
					}
				}
				
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
			return bReturn;
		}


		/// <summary>
		/// Datenfelder auslesen und updaten
		/// </summary>
		/// <returns>"true" wenn erfolgreich</returns>
		private bool RecordUpdate()
		{
			try
			{
				// Without an activity type nothing is saved and the user gets a message.
				if (string.IsNullOrEmpty(pcbiHistoryTypes.Text))
				{
					mclsAppSettings.DisplayMessage("Aktivitätstyp muss ausgewählt werden !");
					return false;
				}

				ZallaFen.ScreenHandler.CheckInput(this);


				// AcceptFromForm copies the data-bound controls into the record; the dates and the
				// report are not bound and are set by hand below.
				mclsHistory.AcceptFromForm(this);

				// Begin and end are each built from the picker's short date, a space and the
				// trimmed time combo text such as 09:15, then parsed in the current culture. Text
				// that does not parse throws, is shown by the catch block, and returns false.
				mclsHistory.DateOfReport = System.Convert.ToDateTime(pteDatBegin.DateTime.ToShortDateString() + " " + cmbBeginsTime.Text.Trim());
				mclsHistory.DateOfReportEnd = System.Convert.ToDateTime(pteDatEnd.DateTime.ToShortDateString() + " " + cmbEndsTime.Text.Trim());

				string sTxReport = "";
				string sTxReportPlain = "";

				sdTextControl1.TextControl.SelectAll();

				// The editor is saved twice: as RTF into Report, which RecordDisplay loads back,
				// and as plain text into ReportPlain.
				sdTextControl1.TextControl.Save(out sTxReport, TXTextControl.StringStreamType.RichTextFormat);
				sdTextControl1.TextControl.Save(out sTxReportPlain, TXTextControl.StringStreamType.PlainText);

				mclsHistory.Report = sTxReport;
				mclsHistory.ReportPlain = sTxReportPlain;

				mclsHistory.Update();

				// Set only after Update succeeds; the caller reads this flag.
				mbRecordUpdated = true;
				return true;
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
				return false;
			}
		}

		private void EditDocument()
		{
			try
			{
				string sReferToIdDoc = ptxtReferToIdDoc.Text;

				// Nothing opens when the referenced document number is empty or "0".
				if (!string.IsNullOrEmpty(sReferToIdDoc) && sReferToIdDoc != "0")
				{
					int idType = ZallaFen.DataHandler.CInt(pcmbReferToIdDocType.SelectedValue);
					int idCompany = ZallaFen.DataHandler.CInt(ptxtReferToIdCompany.Text);

					// The referenced document type picks the form. Letters, e-mails and delivery
					// or credit notes open in their own non-modal forms. Any other nonzero type
					// opens modally in the merchandise document form, which is disposed
					// afterwards. Type 0 opens nothing.
					switch (idType)
					{
						case 0:
							break;
						case (int)Routines.DocumentTypes.LetterSent:
							frmLetters frmLetter = new frmLetters(mclsAppSettings, idType);
							frmLetter.Show();
							frmLetter.ReadAndDisplayRecord(idCompany, sReferToIdDoc);
							break;
						case (int)Routines.DocumentTypes.EMailSent:
						case (int)Routines.DocumentTypes.EMailReceived:
							frmEMails frmMail = new frmEMails(mclsAppSettings, idType);
							frmMail.Show();
							frmMail.ReadAndDisplayRecord(idCompany, sReferToIdDoc);
							break;
						case (int)Routines.DocumentTypes.DeliveryNote:
						case (int)Routines.DocumentTypes.CreditNote:
							frmCalc frmInvoice = new frmCalc(mclsAppSettings, idType);
							frmInvoice.Show();
							frmInvoice.ReadAndDisplayRecord(idCompany, sReferToIdDoc);
							break;
						default:
							using (ZenlaVik.frmDocsMerchandise frmDoc = new ZenlaVik.frmDocsMerchandise(mclsAppSettings, idType))
							{
								frmDoc.DefaultIdCompany = idCompany;
								frmDoc.DefaultIdDoc = sReferToIdDoc;
								frmDoc.ShowDialog();
							}
							break;
					}
				}

			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		/// <summary>
		/// Outlook Aufgabe anlegen
		/// </summary>
		private void CreateOutlookTask()
		{
			try
			{
				// Try to use Outlook if necessary
				if (!mclsAppSettings.DemoLicenceHandler(mclsAppSettings.OutlookModulName))
				{
					return;
				}

				if (RecordUpdate()== false)
					return;

				RecordDisplay();
				mclsHistory.Edit();

				string sTxReport = sdTextControl1.TextControl.Text;

				// Holds the editor content as RTF, which becomes the body of the task.
				sdTextControl1.TextControl.Save(out sTxReport, TXTextControl.StringStreamType.RichTextFormat);


				Tables.FileAttachments clsFileAttachments = new Tables.FileAttachments(mclsAppSettings.Connection);

				DataTable dtblAttachments = clsFileAttachments.Query(mclsHistory.Tablename, "ID", mclsHistory.ID.ToString());

				List<ZallaFen.RedemptionHelper.RedemptionListAttachmentItem> lstAttachments = new List<ZallaFen.RedemptionHelper.RedemptionListAttachmentItem>();
				ZallaFen.RedemptionHelper.RedemptionListAttachmentItem clsAttachmentItem = null;
				// Every linked file is attached by value, with its path built from folder and file
				// name.
				for (int i = 0; i < dtblAttachments.Rows.Count; i++)
				{
					string sFilename = ZallaFen.Routines.AddSlashToPath(dtblAttachments.Rows[i]["FilePath"].ToString(), true) + dtblAttachments.Rows[i]["FileName"].ToString();
					clsAttachmentItem = new ZallaFen.RedemptionHelper.RedemptionListAttachmentItem();
					clsAttachmentItem.AttachmentPath = sFilename;
					clsAttachmentItem.AttachmentType = Redemption.rdoAttachmentType.olByValue;

					lstAttachments.Add(clsAttachmentItem);
				}


				// Redemption einbinden
				if (mHelper == null)
				{
					mHelper = new ZallaFen.RedemptionHelper();
				}

				string sSubject = "";

				// The subject becomes "CompanyName1 - Subject" when the address reads and has a
				// name, and just the activity subject otherwise.
				if (!string.IsNullOrEmpty(ZallaFen.DataHandler.CString(mclsHistory.IdAdress)))
				{
					if (mclsAdress.Read(ZallaFen.DataHandler.CString(mclsHistory.IdAdress)))
					{
						sSubject = mclsAdress.CompanyName1.ToString();
					}
				}

				if(string.IsNullOrEmpty(sSubject))
				{
					sSubject = mclsHistory.Subject.ToString();
				}
				else
				{
					sSubject = sSubject + " - " + mclsHistory.Subject.ToString();
				}

				// Passes begin, end, the attachment list and the completed flag. The helper is
				// released right after, so DiposeResources only finds it when this call threw.
				mHelper.CreateTask(sSubject, sTxReport, ZallaFen.DataHandler.CDate(mclsHistory.DateOfReport), ZallaFen.DataHandler.CDate(mclsHistory.DateOfReportEnd), 1, lstAttachments, ZallaFen.DataHandler.CBoolean(mclsHistory.IsCompletelyProcessed));

				mHelper.Dispose();
				mHelper = null;
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		/// <summary>
		/// ContextMenu im GridControl anpassen
		/// </summary>
		private void CorrectContextMenue()
		{
			ContextMenuStrip ctsmMenu;
			ToolStripSeparator tssSep;
			ToolStripMenuItem tsmItem;

			try
			{
				// Changes the grid's menu only with DMS. It needs the menu already assigned to the
				// grid, which Load does just before calling this.
				ctsmMenu = grdExternalDocuments.ContextMenuStrip;

				if (mclsAppSettings.IsDMSModulInstalled)
				{
					ctsmMenu.Opening += new System.ComponentModel.CancelEventHandler(strip_Opening);

					// Menüpunkt: DMS Dialog anzeigen
					tsmItem = new ToolStripMenuItem();
					tsmItem.Name = "mnu_ShowAttachment_Details";
					tsmItem.Text = "DMS - Dateianhang";
					tsmItem.Font = ctsmMenu.Font;
					tsmItem.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, (int)SDImages.ImageLoader.enuIcons32x16.sdICO16_Search2);
					tsmItem.Click += new EventHandler(mnu_ShowAttachment_Details_Click);

					// The details item goes to position 0 and the release item to position 1,
					// followed by a separator at position 2, above the standard grid entries.
					ctsmMenu.Items.Insert(0, tsmItem);

					// Menüpunkt: freigeben
					tsmItem = new ToolStripMenuItem();
					tsmItem.Name = "mnu_FreeAttachment";
					tsmItem.Text = "Datei freigeben";
					tsmItem.Font = ctsmMenu.Font;
					tsmItem.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, (int)SDImages.ImageLoader.enuIcons16x16.sdICO16_LockEditShared);
					tsmItem.Click += new EventHandler(mnu_FreeAttachment_Click);

					ctsmMenu.Items.Insert(1, tsmItem);

					// separator
					tssSep = new ToolStripSeparator();
					tssSep.Name = "Seperator2";
					ctsmMenu.Items.Insert(2, tssSep);
				}

			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		#endregion

		#region Ereignisse

		private void frmAdressHistory_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Only F10 is passed on to the shared window handler.
			if (e.KeyCode == Keys.F10)
			{
				AppRoutines.WindowHandler(e, mclsAppSettings);
			}
		}

		/// <summary>
		/// frmAdressHistory Form wird geladen
		/// </summary>
		private void frmAdressHistory_Load(object sender, System.EventArgs e)
		{
			DataTable dtbl;

			try
			{
				//Demo handling **********************************************
				if (!mclsAppSettings.DemoLicenceHandler("Aktivitäten"))
				{
					this.Close();
				}
				//************************************************************

				// Controlle vor dem Laden prüfen
				dtbl = mclsAppSettings.CheckConstantsTable(false);

				// Listen-Controls abfüllen
				ZallaFen.ScreenHandler.ListControlFill(pcbiHistoryTypes, ZallaFen.SDTableHelper.Select(dtbl, "Grouping='" + mclsAppSettings.Constants.TypeAddressHistory + "'"), "Lettering", "Nr");

				// Starts at 00:15 and adds 15 minutes while the year is unchanged. The loop stops
				// when midnight rolls into the next year, so both combos get 95 entries, 00:15
				// through 23:45, with no 00:00.
				for (System.DateTime dtTime = new System.DateTime(1980, 12, 31, 0, 15, 0); dtTime.Year == 1980; dtTime = dtTime.AddMinutes(15))
				{
					string sTmpTime = dtTime.Hour.ToString("00") + ":" + dtTime.Minute.ToString("00");

					cmbBeginsTime.Properties.Items.Add(sTmpTime);
					cmbEndsTime.Properties.Items.Add(sTmpTime);
				}

				mclsAppSettings.Employees.FillListControl(pcbiEmployees1, "Employee", "");
				mclsAppSettings.Employees.FillListControl(pcbiEmployees2, "Employee", "");

				new ZenlaVik.Tables.DocsTypes(mclsAppSettings.Connection).FillListControl3(pcmbReferToIdDocType);


				// Weitere Formatierungen am Start ausgeben
				sdTextControl1.TextControl.ViewMode = TXTextControl.ViewMode.WebLayout;
				sdTextControl1.HasHorizontalRulerBar = true;

				mclsHistory.SetupForm(this);

				mclsAppSettings.TranslateSDCombiBoxColumns(this);

				this.sdTextControl1.TextControl.TextContextMenuOpening += new TXTextControl.TextContextMenuEventHandler(TextControl_TextContextMenuOpening);


				// grid für externe Dokumenten einrichten
				contextMenuAddLinkedAppointment.ImageList = mclsAppSettings.ImageList16;
				cmnAddLinkedAppointment.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(mclsAppSettings.ImageList16, (int)SDImages.ImageLoader.enuIcons16x16.sdICO16_NewTerminOnCont);

				// The columns must exist before the standard menu is assigned and extended by
				// CorrectContextMenue.
				SetupGrid();

				grdExternalDocuments.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard");
				CorrectContextMenue();


				// Fonts are reassigned only when the global default differs from Tahoma 8.25.
				if (ZallaFen.GlobalSettings.WinFormsDefaultFontName != "Tahoma" || ZallaFen.GlobalSettings.WinFormsDefaultFontSize != 8.25)
				{
					ZallaFen.ScreenHandler.AssignFontToContextMenuStrip(contextMenuAddLinkedAppointment, ZallaFen.GlobalSettings.WinFormsDefaultFontName, ZallaFen.GlobalSettings.WinFormsDefaultFontSize);

					sdTextControl1.SetControlFont(ZallaFen.GlobalSettings.WinFormsDefaultFontName);
				}

				// RecordDisplay must come first: it fills the address and appointment ID fields
				// that the next two calls read.
				RecordDisplay();
				ReadAndDisplayAdress();
				ReadAndDisplayAppointment();
				SetSpellChecker(true);

				// The task button is hidden without the module and otherwise gets its image here.
				// An exception in any step of Load ends the method silently and skips the later
				// steps.
				if (!mclsAppSettings.IsOutlookModulInstalled)
				{
					btnOutlookTask.Visible = false;
				}
				else
				{
					btnOutlookTask.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList32, (int)SDImages.ImageLoader.enuIcons32.sdICO32_Abschluss);
				}

				mclsAppSettings.IndivAfterOpen(this, true);

			}
			catch
			{
			}
		}

		/// <summary>
		/// Menü DMS Datei Details anzeigen
		/// </summary>
		private void mnu_ShowAttachment_Details_Click(object sender, System.EventArgs e)
		{
			// Details anzeigen
			DisplayExternalFileDetails();
		}

		/// <summary>
		/// Menü freigeben  - anzeigen
		/// </summary>
		private void mnu_FreeAttachment_Click(object sender, System.EventArgs e)
		{
			//vereigentlichste Datei freigeben...
			if (CurrentRowExternal != -1)
			{
				// Reads the focused attachment into a new helper, releases it through the DMS
				// functions, and reloads the grid to show the new state.
				string sSQLwhere = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();

				Tables.FileAttachments clsAttachments = new Tables.FileAttachments(mclsAppSettings.Connection);
				clsAttachments.Read(sSQLwhere);

				FENTEVO.DMSFunctions.FreeExternalFile(AppRoutines.GetDMSSettings(mclsAppSettings), clsAttachments, mclsAppSettings.IsDMSModulInstalled);

				FillGrid(mclsHistory.ID.ToString());
			}
		}

		/// <summary>
		/// Bei RowCellStyle ebenso Färbung für Status-Spalte anpassen
		/// </summary>
		private void GridViewExternal_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
		{
			DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView gridv = sender as DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView;

			// Group and summary rows have no data row and are skipped.
			if (gridv.GetDataRow(e.RowHandle) == null)
				return;

			DataRow dr = gridv.GetDataRow(e.RowHandle);

			// Only selected or focused rows are recolored here; states other than 1 and 2 keep
			// their normal look.
			if (dr.Table.Columns.Contains("IdState"))
			{
				// bei bearbeitet oder gesperrt
				switch (ZallaFen.DataHandler.CInt(dr["IdState"]))
				{
					case 1:
						{
							if (gridv.IsRowSelected(e.RowHandle) || gridv.FocusedRowHandle == e.RowHandle)
								e.Appearance.BackColor = FENTEVO.DMSFunctions.DMSEditColor;

							break;
						}
					case 2:
						{
							if (gridv.IsRowSelected(e.RowHandle) || gridv.FocusedRowHandle == e.RowHandle)
								e.Appearance.BackColor = FENTEVO.DMSFunctions.DMSLockedColor;

							break;
						}
				}
			}

			return;
		}

		/// <summary>
		/// if the DMS is installed for further
		/// </summary>
		private void strip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				ContextMenuStrip ctMenuStrip = (ContextMenuStrip)sender;

				// The release item is hidden by default and shown only when the focused attachment
				// has a non-empty LockID. Reading it moves mclsFileAttachments to that row.
				if (ctMenuStrip.Items.ContainsKey("mnu_FreeAttachment"))
				{
					ctMenuStrip.Items["mnu_FreeAttachment"].Visible = false;

					if (CurrentRowExternal != -1)
					{
						string sSQLwhere = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
						mclsFileAttachments.Read(sSQLwhere);

						if (!string.IsNullOrEmpty(ZallaFen.DataHandler.CString(mclsFileAttachments.LockID)))
						{
							ctMenuStrip.Items["mnu_FreeAttachment"].Visible = true;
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
		/// Hilfe anzeigen
		/// </summary>
		private void frmAdressHistory_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			AppRoutines.DisplayHelp(this, "crm_aktivitaten.htm");
		}

		/// <summary>
		/// Übernehmen
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// After a successful save, CancelUpdate ends the edit mode, so CancelEdit in the
			// closing handler finds nothing pending. A failed save keeps the form open.
			if (RecordUpdate())
			{
				mclsHistory.CancelUpdate();
				this.Close();
			}
		}

		/// <summary>
		/// Abbrechen
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Closing runs FormClosing, where CancelEdit may still ask to save or cancel the
			// close.
			this.Close();
		}

		/// <summary>
		/// ContextMenu sdTextControl1
		/// </summary>
		private void TextControl_TextContextMenuOpening(object sender, TXTextControl.TextContextMenuEventArgs e)
		{
			try
			{
				// Swaps in the extended text menu; errors are only logged, so the menu opens
				// anyway.
				e.TextContextMenu = mclsAppSettings.ExtendDefaultTXTextControlPopup(this.sdTextControl1, e.TextContextMenu);
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.WriteException(exc);
			}
		}

		/// <summary>
		/// Taste abfangen
		/// </summary>
		private void ptxtIdAdress_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter in the address ID field starts the address search.
			if (e.KeyCode == Keys.Return)
			{
				SearchAdress();
			}
		}

		/// <summary>
		/// Adresse suche starten
		/// </summary>
		private void btnSearchAdress_Click(object sender, System.EventArgs e)
		{
			SearchAdress();
		}

		/// <summary>
		/// Suche refer to Doc
		/// </summary>
		private void btnSearchDoc_Click(object sender, System.EventArgs e)
		{
			frmDocsSearching frmDlg;

			try
			{
				// Without a selected document type there is no search.
				if (string.IsNullOrEmpty(ZallaFen.DataHandler.CString(pcmbReferToIdDocType.SelectedValue)))
				{
					//Bei einer neuen Aktivität soll
					//ohne Angabe von Dokumentart auch keine Suche angezeigt werden
					return;
				}


				// Neue Suche aufrufen
				frmDlg = new frmDocsSearching(mclsAppSettings, false);
				// The search is limited to the selected type and company, and the dialog title
				// shows the type name. A non-empty choice fills only the document number.
				frmDlg.miParamDocType = ZallaFen.DataHandler.CInt(pcmbReferToIdDocType.SelectedValue);
				frmDlg.miParamIdCompany = ZallaFen.DataHandler.CInt(ptxtReferToIdCompany.Text);
				frmDlg.Text = pcmbReferToIdDocType.Text;

				frmDlg.ShowDialog();
				string strTmp = frmDlg.SelectedID;
				frmDlg.Dispose();

				if (!string.IsNullOrEmpty(strTmp))
				{
					ptxtReferToIdDoc.Text = strTmp;
				}
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		/// <summary>
		/// Adresse zeigen
		/// </summary>
		private void btnShowAdress_Click(object sender, System.EventArgs e)
		{
			ShowAdress();
		}

		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			RecordPrint(true);
		}

		/// <summary>
		/// Form schliessen (Data Cancel)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frmAdressHistory_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// The close is cancelled when CancelEdit returns false; resources are released only
			// once the close goes ahead.
			e.Cancel = !CancelEdit();

			if (!e.Cancel)
			{
				DiposeResources();
			}
		}

		/// <summary>
		/// Terminsuche
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnAppointment_Click(object sender, System.EventArgs e)
		{
			SearchAppointment();
		}

		/// <summary>
		/// Termin bearbeiten
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ptxtSubjectAppointment_DoubleClick(object sender, System.EventArgs e)
		{
			ShowAppointment();
		}

		/// <summary>
		/// neuen Anhang verknüpfen
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnNew1_Click(object sender, System.EventArgs e)
		{
			LinkExternalFiles();
		}

		/// <summary>
		/// Scannen eines neuen Anhangs
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnScanner_Click(object sender, System.EventArgs e)
		{
			LinkFromScanner();
		}

		/// <summary>
		/// Anhang anzeigen / bearbeiten
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnEdit1_Click(object sender, System.EventArgs e)
		{
			DisplayExternalFile(true);
		}

		/// <summary>
		/// automatisch Endzeit setzen + 60 Min
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void pteDatBegin_EditValueChanged(object sender, System.EventArgs e)
		{
			// Sets the end picker to the begin plus 60 minutes whenever the begin value changes.
			// RecordDisplay sets begin before end, so a saved end still wins. RecordUpdate uses
			// only the end picker's date part, and the end time comes from the end combo, which
			// this handler leaves unchanged.
			pteDatEnd.DateTime = pteDatBegin.DateTime.AddMinutes(60);
		}

		/// <summary>
		/// Anhang löschen
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnDelete1_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Needs an existing record and a selected row. The attachment is read by IdAuto,
				// and the grid is reloaded only when Delete returns true.
				if (!mclsHistory.IsNothing)
				{
					if (CurrentRowExternal != -1)
					{
						ZallaFen.TableHandlerDb tblDb = new Tables.FileAttachments(mclsAppSettings.Connection);

						string strWhere = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();

						tblDb.Read(strWhere);

						if (tblDb.Delete(true))
						{
							FillGrid(mclsHistory.ID.ToString());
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
		/// verknüpftes Dokument anzeigen
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			EditDocument();
		}

		private void btnAppointment_MouseUp(object sender, MouseEventArgs e)
		{
			try
			{
				if (mclsHistory.IsNothing)
				{
					return;
				}

				// A right click opens the "new appointment" menu at the click point, but only
				// while no appointment is linked.
				if (e.Button == MouseButtons.Right && string.IsNullOrEmpty(ptxtIdAppointment.Text))
				{
					contextMenuAddLinkedAppointment.Show(btnAppointment.PointToScreen(e.Location));
				}
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		private void cmnAddLinkedAppointment_Click(object sender, EventArgs e)
		{
			try
			{
				// Runs only for an existing record without a linked appointment, and only after a
				// successful save, so the new appointment copies saved values.
				if (mclsHistory.IsNothing)
				{
					return;
				}

				if (!string.IsNullOrEmpty(ptxtIdAppointment.Text))
				{
					return;
				}

				if (!RecordUpdate())
				{
					return;
				}

				// The combi box Text holds the selected employee value, the same value
				// GetEmailText tests before printing the display text.
				string mIdEmployee = pcbiEmployees1.Text;

				string strTmp = "";

				Tables.Appointments appAppointment = new Tables.Appointments(mclsAppSettings.Connection);
				appAppointment.Add();
				appAppointment.IdEmployee = mIdEmployee;
				appAppointment.ReferToIdCompany = ptxtReferToIdCompany.Text;
				appAppointment.ReferToIdDocType = ZallaFen.DataHandler.CString(pcmbReferToIdDocType.SelectedValue);
				appAppointment.ReferToIdDoc = ptxtReferToIdDoc.Text;
				appAppointment.Subject = mclsHistory.Subject;
				appAppointment.Begins = mclsHistory.DateOfReport;
				appAppointment.Ends = mclsHistory.DateOfReportEnd;
				// The new appointment copies the references, subject, begin and end. The export
				// flag comes from the ini value for automatic sync, and the external ID starts
				// empty.
				appAppointment.Export = mclsAppSettings.IniValues.AppointmentAutoOutlookSync;
				appAppointment.IdOutlook = "";

				frmAppointment frm = new frmAppointment(mclsAppSettings, mIdEmployee);
				
				frm.mbAllowChangeIdEmployee = mclsAppSettings.IsEnterpriseVersion;

				// The contact value passes through Zero2Space, so a "0" contact turns into a
				// space.
				frm.RecordAdd(appAppointment, ptxtIdAdress.Text, ZallaFen.DataHandler.Zero2Space(pcmbAdressContact.Text));
				frm.ShowDialog();
				strTmp = frm.msIdReturn;

				frm.Dispose();

				// An empty return ID means no appointment was saved. Otherwise it is linked, its
				// subject shown, and the activity saved again so IdAppointment is stored.
				if (!string.IsNullOrEmpty(strTmp))
				{
					ptxtIdAppointment.Text = strTmp;
					ReadAndDisplayAppointment();
					RecordUpdate();
				}
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}

		}

		/// <summary>
		/// Datei zeigen
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void grdExternalDocuments_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-click opens the attachment for reading, not for editing.
			DisplayExternalFile(false);
		}

		/// <summary>
		/// E-Mail senden
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnEmail_Click(object sender, System.EventArgs e)
		{
			SendAsEmail();
		}

		/// <summary>
		/// Outlook Aufgabe anlegen
		/// </summary>
		private void btnOutlookTask_Click(object sender, EventArgs e)
		{
			CreateOutlookTask();
		}
		
		#endregion


		#region IDisposable

		/// <summary>
		/// Formposition und -grösse speichern und Ressourcen freigeben
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The form position and size are stored first, then the designer components and the
			// base form are disposed. Any exception during this is ignored.
			try
			{
				//Here save the Form location and size at last
				mclsAppSettings.SetIniFormValues(this);

				//perform normal disposing
				if (disposing && components != null)
				{
					components.Dispose();
				}

				base.Dispose(disposing);
			}
			catch (Exception)
			{}
		}

		#endregion


	}
}
