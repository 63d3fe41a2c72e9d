/*
 * Edits letter records, each of which pairs a database row, held by a DocsMerchandise table
 * handler, with a word-processing file that SDTextControl1 loads either from the saved document or
 * from a template and fills with data fields. Most document actions (edit, copy, delete, book out,
 * print, export, mail, appointment, activity) follow the same order: they load the record named in
 * txtControlID if none is held, call ChangesUpdated to settle unsaved edits, and only then act.
 * RecordUpdate writes the row inside a transaction and saves the file before committing. The
 * form's state lives in the handler's IsNothing, IsUpdateable and EditMode flags and in the
 * combined IsModified flag. SwitchEditMode copies that state onto the buttons, the menus and four
 * toolbars, which the Load handler builds in a fixed order.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using TXTextControl;
using ZallaFen;
using ZenlaVik.Tables;
using BelmeTo;
using DevExpress.XtraEditors;

namespace ZenlaVik
{
	public partial class frmLetters : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Shared application context passed to the constructor; the methods reach the connection,
		/// company, user, ini values, messages, licence checks and exception handler through it.
		/// </summary>
		private AppSettings mclsAppSettings;
        /// <summary>
        /// Document type given to the constructor; it selects the DocsIds row that DocPath reads
        /// and the type shown in the search dialogs.
        /// </summary>
        private int miIdDocType;
        /// <summary>
        /// Cached folder pattern for letter files, read lazily by DocPath; null means not read yet,
        /// and RecordCopy sets it back to null so the next DocPath get reads DocsIds again.
        /// </summary>
        private string msDocPath;
        /// <summary>
        /// Template name read together with msDocPath from DocsIds; RecordCopy clears it along with
        /// msDocPath.
        /// </summary>
        private string msTemplateName;
        /// <summary>
        /// Handler for the current letter row; its IsNothing, IsUpdateable, EditMode and IsModified
        /// flags decide what the form allows.
        /// </summary>
        private ZenlaVik.Tables.DocsMerchandise mclsDocs;
        /// <summary>
        /// Address table, read in DatasDisplay for the appellation and in RecordSendMailAsPdf for
        /// matchcode, e-mail and salutation.
        /// </summary>
        private ZenlaVik.Tables.Adress mclsAdress;
        private ZallaFen.Encryption.SDEncryption clsCrypto = new ZallaFen.Encryption.SDEncryption();
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private ZallaFen.Controls.IO.SDTextControl SDTextControl1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private DevExpress.XtraEditors.SimpleButton btnDelete;
		/// <summary>
		/// Hidden box that holds the current document id as text; methods that must load a record
		/// take the id from here, and RecordDisplay, RecordUpdate and RecordAdd write to it.
		/// </summary>
		private ZallaFen.Controls.IO.SDTextBox txtControlID;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		/// <summary>
		/// Search term box; pressing Enter in it opens the document search with its text, and
		/// SearchVisibility hides it while the record is updateable.
		/// </summary>
		private ZallaFen.Controls.IO.SDTextBox txtSuchfeld;
        private DevExpress.XtraEditors.SimpleButton btnCheck;
		private DevExpress.XtraEditors.SimpleButton btnNext;
		private DevExpress.XtraEditors.SimpleButton btnPrevious;
		private DevExpress.XtraEditors.SimpleButton btnNew;
		private DevExpress.XtraEditors.SimpleButton btnSearch;
		private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnAppointment;
		private DevExpress.XtraEditors.SimpleButton btnPrint;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarSubItem mnuDoc;
		private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_New;
		private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Search;
		private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Edit;
		private DevExpress.XtraBars.BarSubItem mnuDoc_Convert;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Convert_TargetDoc1;
		private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Convert_TargetDoc2;
		private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Copy;
		private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Delete;
		private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_BookOut;
        private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_PageSetup;
        private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Preview;
        private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Print;
		private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_PrintCircular;
		private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Save;
		private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Export;
		private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Close;
		private DevExpress.XtraBars.BarSubItem mnuView;
		private DevExpress.XtraBars.BarCheckItem mnuView_Normal;
		private DevExpress.XtraBars.BarCheckItem mnuView_PageLayout;
		private DevExpress.XtraBars.BarCheckItem mnuView_HeadersAndFooters;
		private DevExpress.XtraBars.BarSubItem mnuView_Zoom;
		private DevExpress.XtraBars.BarCheckItem mnuView_Zoom_25;
		private DevExpress.XtraBars.BarCheckItem mnuView_Zoom_50;
		private DevExpress.XtraBars.BarCheckItem mnuView_Zoom_75;
		private DevExpress.XtraBars.BarCheckItem mnuView_Zoom_100;
		private DevExpress.XtraBars.BarCheckItem mnuView_Zoom_150;
		private DevExpress.XtraBars.BarCheckItem mnuView_Zoom_200;
		private DevExpress.XtraBars.BarSubItem mnuEdit;
		private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_DocDatas;
		private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_PosDatas;
		private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_Appointment;
		private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_Undo;
		private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_Redo;
		private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_Cut;
		private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_Copy;
		private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_Paste;
		private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_DataFieldDelete;
		private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_DeleteLine;
		private DevExpress.XtraBars.BarCheckItem mnuEdit_Headers;
		private DevExpress.XtraBars.BarCheckItem mnuEdit_Footers;
		private DevExpress.XtraBars.BarSubItem mnuInsert;
		private DevExpress.XtraBars.BarLargeButtonItem mnuInsert_DataField;
        private DevExpress.XtraBars.BarLargeButtonItem mnuInsert_PageBreak;
        private DevExpress.XtraBars.BarLargeButtonItem mnuInsert_ImageRef;
		private DevExpress.XtraBars.BarLargeButtonItem mnuInsert_Image;
		private DevExpress.XtraBars.BarLargeButtonItem mnuInsert_DetailTable;
		private DevExpress.XtraBars.BarSubItem mnuFormat;
		private DevExpress.XtraBars.BarLargeButtonItem mnuFormat_Character;
        private DevExpress.XtraBars.BarLargeButtonItem mnuFormat_HeadersAndFooters;
		private DevExpress.XtraBars.BarSubItem mnuTable;
		private DevExpress.XtraBars.BarSubItem mnuTable_Insert;
		private DevExpress.XtraBars.BarSubItem mnuTable_Delete;
		private DevExpress.XtraBars.BarSubItem mnuTable_Split;
		private DevExpress.XtraBars.BarSubItem mnuTable_Select;
		private DevExpress.XtraBars.BarLargeButtonItem mnuTable_Properties;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_Insert_Table;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_Insert_ColToTheLeft;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_insert_ColToTheRight;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_Insert_RowAbove;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_Insert_RowBelow;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_Delete_Table;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_Delete_Column;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_Delete_Rows;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_Split_Above;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_Split_Below;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_Select_Table;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_Select_Row;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_Select_Cell;
		private DevExpress.XtraBars.BarSubItem mnuOptions;
		private System.Windows.Forms.ContextMenuStrip cmnuPosition;
		private System.Windows.Forms.ToolStripMenuItem cmnuPosition_Datas;
		private System.Windows.Forms.ToolStripMenuItem cmnuPosition_Character;
		private System.Windows.Forms.ToolStripMenuItem cmnuPosition_Edit;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem cmnuPosition_Cut;
		private System.Windows.Forms.ToolStripMenuItem cmnuPosition_Copy;
		private System.Windows.Forms.ToolStripMenuItem cmnuPosition_Paste;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private PanelControl panelControl1;
        private DevExpress.XtraBars.BarLargeButtonItem mnuFormat_Background;
        private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_ReloadTemplate;
        private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_Activity;
		private SimpleButton btnActivity;
		private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_MailAsPdf;
        private System.ComponentModel.IContainer components;

		/// <summary>
		/// The AppSettings calls bracket InitializeComponent: SetFormValues runs before the
		/// controls exist and SetupForm runs on the finished form. Then the row handler is bound to
		/// the connection, the company, this document type and the distinct-sums ini setting, gets
		/// the user id and application path, and the editor gets its template and field folders.
		/// </summary>
		public frmLetters(AppSettings clsX, int IdDocType)
		{
			mclsAppSettings = clsX;
			mclsAppSettings.SetFormValues(this);
			InitializeComponent();
			mclsAppSettings.SetupForm(this);
            mclsAppSettings.AssigneImageToContextMenuStrip(cmnuPosition);

            this.miIdDocType = IdDocType;
            // The company given here is only a starting value; ReadAndDisplayRecord, btnNext_Click
            // and btnPrevious_Click overwrite IdCompany before they read.
            this.mclsDocs = new ZenlaVik.Tables.DocsMerchandise(this.mclsAppSettings.Connection, this.mclsAppSettings.IdCompany, IdDocType, this.mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
            ((ZallaFen.TableHandlerDb)this.mclsDocs).UserId = this.mclsAppSettings.UserId;
            this.mclsDocs.AppPath = AppSettings.AppPath;
            this.mclsAdress = new ZenlaVik.Tables.Adress(this.mclsAppSettings.Connection);
			
			this.SDTextControl1.TextControl.ViewMode = TXTextControl.ViewMode.Normal;
            this.SDTextControl1.TemplatesPath = AppSettings.TemplatesPath;
            this.SDTextControl1.FieldsPath = AppSettings.FieldsPath;
			// Undo is switched off here, which overrides the AllowUndo = true set by the designer
			// code.
			this.SDTextControl1.AllowUndo = false;
		}

		#region Properties

		/// <summary>
		/// True when either the editor text or the table row holds unsaved changes. Setting the
		/// property writes the same value to both, so assigning false clears both change marks in
		/// one step.
		/// </summary>
		private bool IsModified
		{
			get
			{
				return this.SDTextControl1.IsModified || ((ZallaFen.TableHandler)this.mclsDocs).IsModified;
			}
			set
			{
				this.SDTextControl1.IsModified = value;
				((ZallaFen.TableHandler)this.mclsDocs).IsModified = value;
			}
		}

		/// <summary>
		/// On the first get it reads DocsIds record 1 for this document type and caches its DocPath
		/// and Template; if the read fails it caches a pattern under the application folder. The
		/// {AppPath} token is replaced on every get, so with AppPath "C:\App" the fallback pattern
		/// becomes "C:\App\Docs\" before AddSlashToPath is applied.
		/// </summary>
		private string DocPath
		{
			get
			{
				if (this.msDocPath == null)
				{
                    if (this.mclsDocs.DocsIds.Read(1, this.miIdDocType, ZallaFen.ExHandler.enuExHandling.WriteSilent))
					{
                        this.msDocPath = this.mclsDocs.DocsIds.DocPath.ToString();
                        this.msTemplateName = this.mclsDocs.DocsIds.Template.ToString();
					}
					else
					{
                        this.msDocPath = "{AppPath}\\Docs\\";
					}
				}
                return ZallaFen.Routines.AddSlashToPath(this.msDocPath.Replace("{AppPath}", AppSettings.AppPath), true);
			}
		}

		/// <summary>
		/// Gives code outside the form access to the editor control.
		/// </summary>
		public ZallaFen.Controls.IO.SDTextControl SDTextControl
		{
			get
			{
				return SDTextControl1;
			}
		}


		/// <summary>
		/// Gives code outside the form access to the current row handler.
		/// </summary>
		public ZenlaVik.Tables.DocsMerchandise Doc
		{
			get
			{
                return this.mclsDocs;
			}
		}
		
		#endregion


        /// <summary>
        /// The border painter uses the global default font name, so the title bar uses the same
        /// font as the rest of the form.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter() {
            return new XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

        /// <summary>
        /// The search box and its label are visible only while the record is not updateable, that
        /// is in browse state; any exception is ignored.
        /// </summary>
        private void SearchVisibility()
        {
            try
            {
                if (((ZallaFen.TableHandler)this.mclsDocs).IsUpdateable)
                {
                    txtSuchfeld.Visible = false;
                    labelControl1.Visible = false;
                }
                else
                {
                    txtSuchfeld.Visible = true;
                    labelControl1.Visible = true;
                }
            }
            catch { }
        }

        /// <summary>
        /// Runs only when spell checking is enabled in the ini values and a checker is attached to
        /// the control. The whole text is checked, and the dialog opens only when at least one word
        /// is flagged. RecordUpdate calls this after writing the row and before saving the file.
        /// </summary>
        private void DoSpellCheck()
        {
            try
            {
                if (this.mclsAppSettings.IniValues.Program_UseSpellChecking && this.SDTextControl.TextControl.SpellChecker != null)
                {
                    TXTextControl.Proofing.TXSpellChecker tc = (TXTextControl.Proofing.TXSpellChecker)this.SDTextControl.TextControl.SpellChecker;
                    this.SDTextControl.TextControl.IsSpellCheckingEnabled = true;

                    tc.Check(this.SDTextControl.TextControl.Text);
                    if (tc.IncorrectWords.Count > 0)
                    {
                        tc.SpellCheckDialog.Show(this.SDTextControl.TextControl);
                    }
                }
            }
            catch (Exception exc)
            {
                this.mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

		/// <summary>
		/// Opens the follow-up appointment linked to this document. If Read2 finds none for the
		/// document's company, type and id, a new one is prepared; otherwise the existing one is
		/// opened for editing. The dialog is modal and is disposed when it closes.
		/// </summary>
		private void AppointmentEdit()
		{
			try
			{
				string strIdEmployee;

				// The same opening sequence appears in most actions: load the record from
				// txtControlID if none is held, then stop unless ChangesUpdated reports that no
				// unsaved changes block the action.
				if (((ZallaFen.TableHandler)this.mclsDocs).IsNothing)
				{
					this.ReadAndDisplayRecord(this.txtControlID.Text.ToString(), ZallaFen.ExHandler.enuExHandling.Write);
				}

                if (this.ChangesUpdated() != true)
				{
					return;
				}

                // Only the enterprise edition pre-fills the document's clerk as the employee and
                // allows the dialog to change it; otherwise the employee starts empty.
                if (this.mclsAppSettings.IsEnterpriseVersion)
				{
                    strIdEmployee = ZallaFen.DataHandler.Zero2Space(this.mclsDocs.IdClerk);
				}
				else
				{
					strIdEmployee = "";
				}

                ZenlaVik.frmAppointment frmX = new ZenlaVik.frmAppointment(this.mclsAppSettings, strIdEmployee);

                frmX.mbAllowChangeIdEmployee = this.mclsAppSettings.IsEnterpriseVersion;

				ZenlaVik.Tables.Appointments clsAppointment = new ZenlaVik.Tables.Appointments(this.mclsAppSettings.Connection);

                if (clsAppointment.Read2(this.mclsDocs.IdCompany, this.mclsDocs.IdDocType, this.mclsDocs.IdDoc, ZallaFen.ExHandler.enuExHandling.WriteSilent) == false)
				{
					((ZallaFen.TableHandler)clsAppointment).Add();
                    clsAppointment.IdEmployee = strIdEmployee;
                    clsAppointment.ReferToIdCompany = this.mclsDocs.IdCompany;
                    clsAppointment.ReferToIdDocType = this.mclsDocs.IdDocType;
                    clsAppointment.ReferToIdDoc = this.mclsDocs.IdDoc;
					clsAppointment.Subject = "Nachfassen";
                    // The time is counted from DocDate: for a document dated at midnight, d is
                    // 08:00 that day, Begins is eight days later at 08:00, Remind is 07:55, and
                    // Ends equals Begins.
                    DateTime d = Convert.ToDateTime(this.mclsDocs.DocDate).AddHours(8);
					clsAppointment.Begins = d.AddDays(8);
					clsAppointment.Remind = Convert.ToDateTime(clsAppointment.Begins).AddMinutes(-5);
					clsAppointment.Ends = clsAppointment.Begins;
					clsAppointment.Export = false;

					frmX.RecordAdd(clsAppointment, this.mclsDocs.IdAdress.ToString(), ZallaFen.DataHandler.Zero2Space(this.mclsDocs.Recipients.IdContact));
				}
				else
				{
					// An existing appointment is loaded by its id and put into edit mode before
					// the dialog is shown.
					frmX.RecordReadAndDisplay(clsAppointment.ID.ToString(), ZallaFen.ExHandler.enuExHandling.Write);
					frmX.RecordEdit();
				}

				frmX.ShowDialog();
				frmX.Dispose();
			}
			catch (Exception exc)
			{
				this.mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		/// <summary>
		/// Opens the activity history entry linked to this document and follows the same gating as
		/// AppointmentEdit. A missing entry is created with the document's address and references;
		/// an existing one is put into Edit mode. The history form is shown without waiting, so
		/// this method returns while that form still holds the handler.
		/// </summary>
		private void ActivityEdit()
		{
			try
			{
				string strIdEmployee;

				if (((ZallaFen.TableHandler)this.mclsDocs).IsNothing)
				{
					this.ReadAndDisplayRecord(this.txtControlID.Text.ToString(), ZallaFen.ExHandler.enuExHandling.Write);
				}

                if (this.ChangesUpdated() != true)
				{
					return;
				}

                if (this.mclsAppSettings.IsEnterpriseVersion)
				{
                    strIdEmployee = ZallaFen.DataHandler.Zero2Space(this.mclsDocs.IdClerk);
				}
				else
				{
					strIdEmployee = "";
				}

				ZenlaVik.Tables.Adress_History clsActivity = new ZenlaVik.Tables.Adress_History(this.mclsAppSettings.Connection);

                if (clsActivity.Read2(this.mclsDocs.IdCompany, this.mclsDocs.IdDocType, this.mclsDocs.IdDoc, ZallaFen.ExHandler.enuExHandling.WriteSilent) == false)
				{
					((ZallaFen.TableHandler)clsActivity).Add();
                    clsActivity.IdEmployee1 = strIdEmployee;
                    clsActivity.IdAdress = ((ZallaFen.TableHandler)this.mclsDocs).FieldValGet("IdAdress");
                    clsActivity.ReferToIdCompany = this.mclsDocs.IdCompany;
                    clsActivity.ReferToIdDocType = this.mclsDocs.IdDocType;
                    clsActivity.ReferToIdDoc = this.mclsDocs.IdDoc;
					clsActivity.Subject = "Nachfassen";
                    // The start day is AppointmentDefaultDays after the document date; with a
                    // setting of "3" the entry starts three days after DocDate.
                    DateTime d = Convert.ToDateTime(this.mclsDocs.DocDate).AddDays(ZallaFen.DataHandler.CDouble(this.mclsAppSettings.IniValues.AppointmentDefaultDays));
					DateTime t = Convert.ToDateTime("08:00");
					// The time is forced to 08:00 by formatting the date and time as text in the
					// current culture and parsing them back. DateOfReportEnd then becomes 08:01.
					clsActivity.DateOfReport = Convert.ToDateTime(d.ToShortDateString() + " " + t.ToShortTimeString());
					clsActivity.DateOfReportEnd = Convert.ToDateTime(clsActivity.DateOfReport).AddMinutes(1);
				}
				else
				{
					((ZallaFen.TableHandler)clsActivity).Edit();
				}
				// The form receives the handler in Add or Edit mode and is opened without
				// blocking, unlike the appointment dialog.
				ZenlaVik.frmAdressHistory frm = new ZenlaVik.frmAdressHistory(this.mclsAppSettings, clsActivity);
				frm.Show();
			}
			catch (Exception exc)
			{
				this.mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		/// <summary>
		/// Returns true when the form may move on: the record is not updateable, it has no changes,
		/// the user saved successfully, or the user chose to discard. It returns false when the
		/// user cancels the prompt or the save fails. frmLetters_Closing uses the result to block
		/// closing.
		/// </summary>
		private bool CancelEdit()
		{
			bool function = true;

			try
			{
                if (((ZallaFen.TableHandler)this.mclsDocs).IsUpdateable)
				{
                    if (this.IsModified)
					{
                        // Yes returns the result of the save, No discards, and any other answer
                        // (cancel) keeps the record in editing and returns false.
                        switch (this.mclsAppSettings.ExHandler.DlgSaveChanges())
						{
							case DialogResult.Yes :
                                function = this.RecordUpdate(ZallaFen.ExHandler.enuExHandling.ShowMessage);
								break;
							case DialogResult.No :
								function = true;
								break;
							default:
								function = false;
								break;
						}
					}
					if (function == true)
					{
                        // A record in Add mode is cleared completely through FormClear. For an
                        // existing record only the pending changes are undone, and the form goes
                        // back to browse state.
                        if (((ZallaFen.TableHandler)this.mclsDocs).EditMode == ZallaFen.TableHandler.enuEditModes.emAdd)
                        {
                            this.FormClear();
                        }
                        else
                        {
                            ((ZallaFen.TableHandler)this.mclsDocs).CancelUpdate();
                            this.SwitchEditMode(false);
                        }
					}
				}
				// A record that is not updateable also yields true, because there is nothing to
				// cancel.
				return function;
			}
			catch (Exception exc)
			{
				this.mclsAppSettings.ExHandler.ShowException(exc);
				return function;
			}
		}

		/// <summary>
		/// Writes an empty string to the editor's info line; errors are ignored.
		/// </summary>
		private void ClearInfoMessage()
		{
			try
			{
                this.SDTextControl1.DisplayInfo("");
			}
			catch {}
		}

		/// <summary>
		/// Shows at most one notice. A completely processed document takes priority over one that
		/// has not been printed yet. Nothing is shown when no record is loaded.
		/// </summary>
		private void DisplayInfoMessage()
		{
			try
			{
				this.ClearInfoMessage();
                if (((ZallaFen.TableHandler)this.mclsDocs).IsNothing)
				{
					return;
				}
                if (this.mclsDocs.CompletelyProcessed.CBoolean())
				{
                    this.SDTextControl1.DisplayInfo(this.mclsAppSettings.GetMessage("InfoDocCompletelyProcessed"));
				}
                else if (this.mclsDocs.PrintoutOk.CBoolean() == false)
				{
                    this.SDTextControl1.DisplayInfo(this.mclsAppSettings.GetMessage("InfoDocNotPrinted"));
				}
			}
			catch {}
		}

		/// <summary>
		/// Data field 102 gets either the demo marker or the real document id. Export and print set
		/// the marker before output and restore the id afterwards.
		/// </summary>
		private void DocumentDisplayID(bool bDemotext)
		{
			try
			{
				if (bDemotext)
				{
                    this.SDTextControl1.FieldTextSetF(102, "*** DEMO ***");
				}
				else
				{
                    this.SDTextControl1.FieldTextSetF(102, this.mclsDocs.IdDoc);
				}
			}
			catch {}
		}

		/// <summary>
		/// Exports the document through the save dialog after the usual load-and-save gating. Data
		/// field 91 first receives the current page count. In a demo, or without the letter module,
		/// the demo marker replaces the id during the export and the id is restored afterwards.
		/// </summary>
		private void DocumentExport()
		{
			try
			{
                if (((ZallaFen.TableHandler)this.mclsDocs).IsNothing)
				{
                    this.ReadAndDisplayRecord(this.txtControlID.Text.ToString(), ZallaFen.ExHandler.enuExHandling.Write);
				}

                if (this.ChangesUpdated() != true)
				{
					return;
				}

                this.SDTextControl1.FieldTextSetF(91, this.SDTextControl1.TextControl.Pages);

                if (this.mclsAppSettings.IsDemoversion || this.mclsAppSettings.IsLetterModulInstalled == false)
				{
                    this.DocumentDisplayID(true);
				}

                this.SDTextControl1.DlgDocumentExport(this.saveFileDialog1);

                if (this.mclsAppSettings.IsDemoversion || this.mclsAppSettings.IsLetterModulInstalled == false)
				{
                    this.DocumentDisplayID(false);
				}
			}
			catch (Exception exc)
			{
				this.mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

        /// <summary>
        /// Builds one of four named toolbars and wires each button to the same handler as the
        /// matching menu item. An sBarType outside the four cases creates a bar that is never added
        /// to the manager. The Load handler calls this for Standard, Tabelle, Einfügen and Format
        /// in that order, so the bars become Bars[1] to Bars[4] behind the designer's main bar, and
        /// SwitchEditMode and InputPositionChanged rely on that numbering.
        /// </summary>
        private void AddBar(string sBarType)
        {
            try
            {
                DevExpress.XtraBars.Bar InsertedToolbar = new DevExpress.XtraBars.Bar();
                DevExpress.XtraBars.BarLargeButtonItem InsertedToolbarItem;
                switch (sBarType)
                {
                    case "Standard":
                        InsertedToolbar.BarName = "PictureBar";
                        InsertedToolbar.Text = "Standard";
                        InsertedToolbar.OptionsBar.AllowQuickCustomization = false;
                        InsertedToolbar.OptionsBar.DisableClose = false;
                        InsertedToolbar.OptionsBar.DrawDragBorder = true;
                        InsertedToolbar.OptionsBar.MultiLine = false;
                        InsertedToolbar.OptionsBar.UseWholeRow = false;
                        InsertedToolbar.Manager = this.barManager1;
                        // DockRow 1 puts the toolbar under the main menu bar, which uses row 0,
                        // and DockCol orders the four toolbars from left to right (0 to 3).
                        InsertedToolbar.DockRow = 1;
                        InsertedToolbar.DockCol = 0;
                        InsertedToolbar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;

                        //Insert Button
                        InsertedToolbarItem = new DevExpress.XtraBars.BarLargeButtonItem();
                        InsertedToolbarItem.Name = "bNew";
                        InsertedToolbarItem.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.mclsAppSettings.ImageList16, 38);
                        this.AddBarItemTooltip(InsertedToolbarItem, "Neu");
                        InsertedToolbarItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_New_Click);
                        InsertedToolbar.AddItem(InsertedToolbarItem);
                        // Each item goes into the bar and into the manager's Items collection;
                        // both are needed for the link to show.
                        this.barManager1.Items.Add(InsertedToolbarItem);

                        //Save
                        InsertedToolbarItem = new DevExpress.XtraBars.BarLargeButtonItem();
                        InsertedToolbarItem.Name = "bSave";
                        InsertedToolbarItem.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.mclsAppSettings.ImageList16, 49);
                        this.AddBarItemTooltip(InsertedToolbarItem, "Speichern");
                        InsertedToolbarItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Save_Click);
                        InsertedToolbar.AddItem(InsertedToolbarItem);
                        this.barManager1.Items.Add(InsertedToolbarItem);

                        //Export
                        InsertedToolbarItem = new DevExpress.XtraBars.BarLargeButtonItem();
                        InsertedToolbarItem.Name = "bSaveAs";
                        InsertedToolbarItem.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.mclsAppSettings.ImageList16, 48);
                        this.AddBarItemTooltip(InsertedToolbarItem, "Exportieren");
                        InsertedToolbarItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Export_Click);
                        InsertedToolbar.AddItem(InsertedToolbarItem);
                        this.barManager1.Items.Add(InsertedToolbarItem);

                        //Print
                        InsertedToolbarItem = new DevExpress.XtraBars.BarLargeButtonItem();
                        InsertedToolbarItem.Name = "bPrint";
                        InsertedToolbarItem.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.mclsAppSettings.ImageList16, 45);
                        this.AddBarItemTooltip(InsertedToolbarItem, "Drucken");
                        InsertedToolbarItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Print_Click);
                        InsertedToolbar.AddItem(InsertedToolbarItem);
                        this.barManager1.Items.Add(InsertedToolbarItem);

                        //Preview
                        InsertedToolbarItem = new DevExpress.XtraBars.BarLargeButtonItem();
                        InsertedToolbarItem.Name = "bPreview";
                        InsertedToolbarItem.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.mclsAppSettings.ImageList16, 76);
                        this.AddBarItemTooltip(InsertedToolbarItem, "Seitenvorschau");
                        InsertedToolbarItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Preview_Click);
                        InsertedToolbar.AddItem(InsertedToolbarItem);
                        this.barManager1.Items.Add(InsertedToolbarItem);

                        //Layout
                        InsertedToolbarItem = new DevExpress.XtraBars.BarLargeButtonItem();
                        InsertedToolbarItem.Name = "bLayout";
                        InsertedToolbarItem.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.mclsAppSettings.ImageList16, 35);
                        this.AddBarItemTooltip(InsertedToolbarItem, "Seite einrichten");
                        InsertedToolbarItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_PageSetup_Click);
                        InsertedToolbar.AddItem(InsertedToolbarItem);
                        this.barManager1.Items.Add(InsertedToolbarItem);

                        //Cut
                        InsertedToolbarItem = new DevExpress.XtraBars.BarLargeButtonItem();
                        InsertedToolbarItem.Name = "bCut";
                        InsertedToolbarItem.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.mclsAppSettings.ImageList16, 85);
                        this.AddBarItemTooltip(InsertedToolbarItem, "Ausschneiden");
                        InsertedToolbarItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_Cut_Click);
                        InsertedToolbar.AddItem(InsertedToolbarItem);
                        this.barManager1.Items.Add(InsertedToolbarItem);

                        //Copy
                        InsertedToolbarItem = new DevExpress.XtraBars.BarLargeButtonItem();
                        InsertedToolbarItem.Name = "bCopy";
                        InsertedToolbarItem.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.mclsAppSettings.ImageList16, 18);
                        this.AddBarItemTooltip(InsertedToolbarItem, "Kopieren");
                        InsertedToolbarItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_Copy_Click);
                        InsertedToolbar.AddItem(InsertedToolbarItem);
                        this.barManager1.Items.Add(InsertedToolbarItem);

                        //Paste
                        InsertedToolbarItem = new DevExpress.XtraBars.BarLargeButtonItem();
                        InsertedToolbarItem.Name = "bPaste";
                        InsertedToolbarItem.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.mclsAppSettings.ImageList16, 86);
                        this.AddBarItemTooltip(InsertedToolbarItem, "Einfügen");
                        InsertedToolbarItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_Paste_Click);
                        InsertedToolbar.AddItem(InsertedToolbarItem);
                        this.barManager1.Items.Add(InsertedToolbarItem);
						
                        //Einfügen der Navigationsbar
                        this.barManager1.Bars.Add(InsertedToolbar);
                        // LinksPersistInfo indexes follow the order of insertion, so the
                        // separators go before index 3 (Print) and index 6 (Cut).
                        this.barManager1.Bars["PictureBar"].LinksPersistInfo[3].Link.BeginGroup = true;
                        this.barManager1.Bars["PictureBar"].LinksPersistInfo[6].Link.BeginGroup = true;
                        break;
                    case "Tabelle":
                        InsertedToolbar.BarName = "PictureBar2";
                        InsertedToolbar.Text = "Tabelle";
                        InsertedToolbar.OptionsBar.AllowQuickCustomization = false;
                        InsertedToolbar.OptionsBar.DisableClose = false;
                        InsertedToolbar.OptionsBar.DrawDragBorder = true;
                        InsertedToolbar.OptionsBar.MultiLine = false;
                        InsertedToolbar.OptionsBar.UseWholeRow = false;
                        InsertedToolbar.Manager = this.barManager1;
                        InsertedToolbar.DockRow = 1;
                        InsertedToolbar.DockCol = 1;
                        InsertedToolbar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;

                        //Insert Table
                        InsertedToolbarItem = new DevExpress.XtraBars.BarLargeButtonItem();
                        InsertedToolbarItem.Name = "bInsertTable";
                        InsertedToolbarItem.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.mclsAppSettings.ImageList16, 32);
                        this.AddBarItemTooltip(InsertedToolbarItem, "Tabelle einfügen");
                        InsertedToolbarItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Insert_Table_Click);
                        InsertedToolbar.AddItem(InsertedToolbarItem);
                        this.barManager1.Items.Add(InsertedToolbarItem);

                        //Insert Row
                        InsertedToolbarItem = new DevExpress.XtraBars.BarLargeButtonItem();
                        InsertedToolbarItem.Name = "bInsertRow";
                        InsertedToolbarItem.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.mclsAppSettings.ImageList16, 89);
                        this.AddBarItemTooltip(InsertedToolbarItem, "Spalte anfügen");
                        InsertedToolbarItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Insert_RowBelow_Click);
                        InsertedToolbar.AddItem(InsertedToolbarItem);
                        this.barManager1.Items.Add(InsertedToolbarItem);

                        //Tableproperties
                        InsertedToolbarItem = new DevExpress.XtraBars.BarLargeButtonItem();
                        InsertedToolbarItem.Name = "bTableProperties";
                        InsertedToolbarItem.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.mclsAppSettings.ImageList16, 73);
                        this.AddBarItemTooltip(InsertedToolbarItem, "Tabelleneigenschaften");
                        InsertedToolbarItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Properties_Click);
                        InsertedToolbar.AddItem(InsertedToolbarItem);
                        this.barManager1.Items.Add(InsertedToolbarItem);

                        //Einfügen der Tabellebar
                        this.barManager1.Bars.Add(InsertedToolbar);
                        // Index 2 is the table properties button, which starts its own group.
                        this.barManager1.Bars["PictureBar2"].LinksPersistInfo[2].Link.BeginGroup = true;
                        break;
                    case "Einfügen":
                        InsertedToolbar.BarName = "PictureBar3";
                        InsertedToolbar.Text = "Einfügen";
                        InsertedToolbar.OptionsBar.AllowQuickCustomization = false;
                        InsertedToolbar.OptionsBar.DisableClose = false;
                        InsertedToolbar.OptionsBar.DrawDragBorder = true;
                        InsertedToolbar.OptionsBar.MultiLine = false;
                        InsertedToolbar.OptionsBar.UseWholeRow = false;
                        InsertedToolbar.Manager = this.barManager1;
                        InsertedToolbar.DockRow = 1;
                        InsertedToolbar.DockCol = 2;
                        InsertedToolbar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;

                        //Insert Datafield
                        InsertedToolbarItem = new DevExpress.XtraBars.BarLargeButtonItem();
                        InsertedToolbarItem.Name = "bDatafield";
                        InsertedToolbarItem.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.mclsAppSettings.ImageList16, 89);
                        this.AddBarItemTooltip(InsertedToolbarItem, "Datenfeld einfügen");
                        InsertedToolbarItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_DataField_Click);
                        InsertedToolbar.AddItem(InsertedToolbarItem);
                        this.barManager1.Items.Add(InsertedToolbarItem);
                        
                        //Delete Datafield
                        InsertedToolbarItem = new DevExpress.XtraBars.BarLargeButtonItem();
                        InsertedToolbarItem.Name = "bDeleteDatafield";
                        InsertedToolbarItem.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.mclsAppSettings.ImageList16, 90);
                        this.AddBarItemTooltip(InsertedToolbarItem, "Datenfeld löschen");
                        InsertedToolbarItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_DataFieldDelete_Click);
                        InsertedToolbar.AddItem(InsertedToolbarItem);
                        this.barManager1.Items.Add(InsertedToolbarItem);
						
                        //Datafield Properties
                        InsertedToolbarItem = new DevExpress.XtraBars.BarLargeButtonItem();
                        InsertedToolbarItem.Name = "bDatafieldProporties";
                        InsertedToolbarItem.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.mclsAppSettings.ImageList16, 74);
                        this.AddBarItemTooltip(InsertedToolbarItem, "Datenfeld Eigenschaften");
                        InsertedToolbarItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SDTextControl1_TextField_DoubleClick);
                        InsertedToolbar.AddItem(InsertedToolbarItem);
                        this.barManager1.Items.Add(InsertedToolbarItem);
						
                        //Image
                        InsertedToolbarItem = new DevExpress.XtraBars.BarLargeButtonItem();
                        InsertedToolbarItem.Name = "bInsertImage";
                        InsertedToolbarItem.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.mclsAppSettings.ImageList16, 91);
                        this.AddBarItemTooltip(InsertedToolbarItem, "Bild einfügen");
                        InsertedToolbarItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_Image_Click);
                        InsertedToolbar.AddItem(InsertedToolbarItem);
                        this.barManager1.Items.Add(InsertedToolbarItem);
						
                        //Einfügen der Einfügebar
                        this.barManager1.Bars.Add(InsertedToolbar);
                        // Indexes 2 and 3 are the data field properties button and the image
                        // button; each starts a group.
                        this.barManager1.Bars["PictureBar3"].LinksPersistInfo[2].Link.BeginGroup = true;
                        this.barManager1.Bars["PictureBar3"].LinksPersistInfo[3].Link.BeginGroup = true;
                        break;
                    case "Format":
                        InsertedToolbar.BarName = "PictureBar4";
                        InsertedToolbar.Text = "Format";
                        InsertedToolbar.OptionsBar.AllowQuickCustomization = false;
                        InsertedToolbar.OptionsBar.DisableClose = false;
                        InsertedToolbar.OptionsBar.DrawDragBorder = true;
                        InsertedToolbar.OptionsBar.MultiLine = false;
                        InsertedToolbar.OptionsBar.UseWholeRow = false;
                        InsertedToolbar.Manager = this.barManager1;
                        InsertedToolbar.DockRow = 1;
                        InsertedToolbar.DockCol = 3;
                        InsertedToolbar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
                        
                        //Font color
                        InsertedToolbarItem = new DevExpress.XtraBars.BarLargeButtonItem();
                        InsertedToolbarItem.Name = "bTextColor";
                        InsertedToolbarItem.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.mclsAppSettings.ImageList16, 97);
                        this.AddBarItemTooltip(InsertedToolbarItem, "Textfarbe");
                        InsertedToolbarItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuFormat_Character_Click);
                        InsertedToolbar.AddItem(InsertedToolbarItem);
                        this.barManager1.Items.Add(InsertedToolbarItem);
						
                        //Background color
                        InsertedToolbarItem = new DevExpress.XtraBars.BarLargeButtonItem();
                        InsertedToolbarItem.Name = "bBackground";
                        InsertedToolbarItem.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.mclsAppSettings.ImageList16, 99);
                        this.AddBarItemTooltip(InsertedToolbarItem, "Hintergrundfarbe");
                        InsertedToolbarItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuFormat_Background_ItemClick);
                        InsertedToolbar.AddItem(InsertedToolbarItem);
                        this.barManager1.Items.Add(InsertedToolbarItem);
						
                        //Einfügen der Formatbar
                        this.barManager1.Bars.Add(InsertedToolbar);
                        break;
                }
            }
            catch (Exception exc)
            {
                this.mclsAppSettings.ExHandler.ShowException(exc);
            }
        }
        /// <summary>
        /// Attaches a SuperToolTip with one title line to a button item; the overload below does
        /// the same for edit items.
        /// </summary>
        private void AddBarItemTooltip(DevExpress.XtraBars.BarButtonItem bItem, string sTip)
        {
            try
            {
                DevExpress.Utils.SuperToolTip sTooltip = new DevExpress.Utils.SuperToolTip();
                DevExpress.Utils.ToolTipTitleItem Standardtip = new DevExpress.Utils.ToolTipTitleItem();

                Standardtip.Text = sTip;
                sTooltip.Items.Add(Standardtip);
                bItem.SuperTip = sTooltip;
            }
            catch (Exception exc)
            {
                this.mclsAppSettings.ExHandler.ShowException(exc);
            }
        }
        private void AddBarItemTooltip(DevExpress.XtraBars.BarEditItem bItem, string sTip)
        {
            try
            {
                DevExpress.Utils.SuperToolTip sTooltip = new DevExpress.Utils.SuperToolTip();
                DevExpress.Utils.ToolTipTitleItem Standardtip = new DevExpress.Utils.ToolTipTitleItem();

                Standardtip.Text = sTip;
                sTooltip.Items.Add(Standardtip);
                bItem.SuperTip = sTooltip;
            }
            catch (Exception exc)
            {
                this.mclsAppSettings.ExHandler.ShowException(exc);
            }
        }
		private void colEdit1_ColorChanged(object sender, System.EventArgs e)
		{
		}
		
		#region "RecordOperations"

        /// <summary>
        /// Uses the company from AppSettings; see the overload below.
        /// </summary>
        public bool ReadAndDisplayRecord(string idDoc, ZallaFen.ExHandler.enuExHandling OnEx)
        {
            return this.ReadAndDisplayRecord(this.mclsAppSettings.IdCompany, idDoc, OnEx);
        }
		
		/// <summary>
		/// Sets the company on the handler before reading, because the read key is company plus id.
		/// The read itself always uses Write handling, and OnEx only decides how an exception that
		/// reaches this catch is reported. The method returns true once RecordDisplay has run,
		/// whatever that call returned. Focus always ends in the search box.
		/// </summary>
		public bool ReadAndDisplayRecord(int idCompany, string idDoc, ZallaFen.ExHandler.enuExHandling OnEx)
		{
			try
			{
                this.mclsDocs.IdCompany = idCompany;
                ((ZallaFen.TableHandlerDb)this.mclsDocs).Read(idDoc, ZallaFen.ExHandler.enuExHandling.Write);
                this.RecordDisplay();
                return true;
			}
			catch (Exception exc)
			{
				this.mclsAppSettings.ExHandler.HandleException(exc, OnEx);
				return false;
			}
			finally
			{
				this.txtSuchfeld.Focus();
			}
		}

		/// <summary>
		/// Starts a new letter. Without the letter module the user is asked for an authentication
		/// code and nothing else happens. Otherwise pending edits are settled, the template is
		/// loaded into the editor, a new row is added for the current company with the logged-in
		/// user as clerk, the fields are filled, and the header data dialog opens pre-set to
		/// idAdress.
		/// </summary>
		public void RecordAdd(string idAdress)
		{
			try
			{
                if (this.mclsAppSettings.IsLetterModulInstalled == false)
				{
                    this.mclsAppSettings.DialogInputAuthentificationCode();
					return;
				}
					
				if (this.CancelEdit() == false)
				{
					return;
				}
				this.SwitchEditMode(false);
                // The template is loaded before Add, so the editor already shows a fresh template
                // when the new row exists.
                this.TemplateLoad();

                ((ZallaFen.TableHandler)this.mclsDocs).Add();
                this.mclsDocs.IdCompany = this.mclsAppSettings.IdCompany;
                this.mclsDocs.IdClerk = this.mclsAppSettings.UserId;
                this.Text = this.mclsDocs.DisplayText(true);
                this.txtControlID.Text = "";
                this.SDTextControl1.Visible = true;
                // Both change marks are cleared before the fields are filled, so only later input
                // counts as a change; DatasEdit sets the mark again if its dialog is confirmed.
                this.IsModified = false;
                this.DatasDisplay();
                this.SwitchEditMode(true);
                ((ZallaFen.TableHandler)this.mclsDocs).IsNothing = false;
                this.SDTextControl1.GotoDataField(128, ZallaFen.Controls.IO.SDTextControl.enuExHandling.WriteSilent);
                this.DatasEdit(idAdress);
			}
			catch (Exception exc)
			{
                this.mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		
		/// <summary>
		/// Switches the completely processed status in either direction, each time after a
		/// confirmation: a processed document can be reopened, and an open one is booked out. The
		/// form leaves edit mode first.
		/// </summary>
		private void RecordBookOut()
		{
			try
			{
                if (((ZallaFen.TableHandler)this.mclsDocs).IsNothing)
				{
                    this.ReadAndDisplayRecord(this.txtControlID.Text.ToString(), ZallaFen.ExHandler.enuExHandling.Write);
				}
                if (this.ChangesUpdated() != true)
				{
					return;
				}
				
				this.SwitchEditMode(false);

                if (this.mclsDocs.CompletelyProcessed.CBoolean())
				{
                    if (this.mclsAppSettings.Question("QstCancelBookOut") == DialogResult.Yes)
					{
                        this.mclsDocs.UpdateStatus("CompletelyProcessed", false);
					}
				}
				else
				{
                    if (this.mclsAppSettings.Question("QstBookOutDoc") == DialogResult.Yes)
					{
                        this.mclsDocs.BookOut();
					}
				}
			}
			catch (Exception exc)
			{
                this.mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		/// <summary>
		/// Copies the current document after a confirmation. Copy returns the new id, and 0 means
		/// nothing was created. If the user then wants to edit the copy, the cached path and
		/// template are cleared, the copy is loaded by its id and company, and RecordEdit is
		/// started.
		/// </summary>
		private void RecordCopy()
		{
			try
			{
                if (((ZallaFen.TableHandler)this.mclsDocs).IsNothing)
				{
                    this.ReadAndDisplayRecord(this.txtControlID.Text.ToString(), ZallaFen.ExHandler.enuExHandling.Write);
				}

                if (this.ChangesUpdated() != true)
				{
					return;
				}

				this.SwitchEditMode(false);

				int iIdSource;

                if (this.mclsAppSettings.ExHandler.DlgQuestion(ZallaFen.ExHandler.enuMsgNoPs.QstEditNewDoc1, this.mclsDocs.DocText() + " " + this.mclsDocs.IdDocFormatted(), "", false) != DialogResult.Yes)
				{
					return;
				}

                iIdSource = this.mclsDocs.Copy();
				if (iIdSource == 0)
				{
					return;
				}

                // The question shows the copy's number, formatted from the company and the new id.
                if (this.mclsAppSettings.Question("QstEditNewDoc", this.mclsDocs.DocText() + " " + this.mclsDocs.IdDocFormatted(Convert.ToInt32(this.mclsDocs.IdCompany), iIdSource), "", false) == DialogResult.Yes)
				{
					this.msDocPath = null;
					this.msTemplateName = null;
                    this.txtControlID.Text = iIdSource.ToString();
                    this.ReadAndDisplayRecord(Convert.ToInt32(this.mclsDocs.IdCompany), iIdSource.ToString(), ZallaFen.ExHandler.enuExHandling.Write);
					this.RecordEdit();
				}
			}
			catch (Exception exc)
			{
                this.mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		/// <summary>
		/// Deletes the current row once pending edits are settled; the form is cleared only when
		/// Delete reports success.
		/// </summary>
		private void RecordDelete()
		{
			try
			{
                if (((ZallaFen.TableHandler)this.mclsDocs).IsNothing)
				{
                    this.ReadAndDisplayRecord(this.txtControlID.Text.ToString(), ZallaFen.ExHandler.enuExHandling.Write);
				}

                if (this.ChangesUpdated() != true)
				{
					return;
				}

				this.SwitchEditMode(false);

                if (((ZallaFen.TableHandlerDb)this.mclsDocs).Delete(true) == true)
				{
					this.FormClear();
				}
			}
			catch (Exception exc)
			{
                this.mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		/// <summary>
		/// Shows the loaded row: sets the id box and the title (with " (DEMO)" without the letter
		/// module), then loads the saved file. If the file cannot be loaded, the template is loaded
		/// and the fields are filled instead. Only the editor's change mark is cleared, and the row
		/// is marked as present.
		/// </summary>
		private bool RecordDisplay()
		{
			try
			{
                this.SDTextControl1.Focus();
                // The editor is hidden while its content is replaced and shown again once the
                // cursor is at the start.
                this.SDTextControl1.Visible = false;
                this.txtControlID.Text = this.mclsDocs.IdDoc.ToString();
                this.Text = this.mclsDocs.DisplayText(true);
                if (this.mclsAppSettings.IsLetterModulInstalled == false)
				{
					this.Text = this.Text + " (DEMO)";
				}
                // The file path joins the row's DocPath and Filename; a null Filename leaves only
                // the folder.
                string sFilePath = this.mclsDocs.DocPath + this.mclsDocs.Filename?.ToString();

                if (this.SDTextControl1.DocumentLoad(sFilePath, this.mclsDocs.TemplateType.CString(), ZallaFen.Controls.IO.SDTextControl.enuExHandling.WriteSilent) == false)
				{
                    this.TemplateLoad();
                    this.DatasDisplay();
				}
                this.SDTextControl1.CursorHome();
                this.SDTextControl1.Visible = true;
                this.SDTextControl1.IsModified = false;
                ((ZallaFen.TableHandler)this.mclsDocs).IsNothing = false;
                this.DisplayInfoMessage();
				return true;
			}
			catch (Exception exc)
			{
                this.mclsAppSettings.ExHandler.ShowException(exc);
				return false;
			}
			finally
			{
				this.txtSuchfeld.Focus();
			}
		}

		/// <summary>
		/// Puts the loaded record into Edit mode after the usual gating. A completely processed
		/// document shows a message and stays read-only. Otherwise the cursor moves to data field
		/// 128, as in RecordAdd.
		/// </summary>
		public void RecordEdit()
		{
			try
			{
                if (((ZallaFen.TableHandler)this.mclsDocs).IsNothing)
				{
                    this.ReadAndDisplayRecord(this.txtControlID.Text.ToString(), ZallaFen.ExHandler.enuExHandling.Write);
				}

                if (this.ChangesUpdated() != true)
				{
					return;
				}

                this.SwitchEditMode(false);
                
                bool f = false;

                if (this.mclsDocs.CompletelyProcessed.CBoolean())
                {
                    this.mclsAppSettings.DisplayMessageBox("InfoDocCompletelyProcessed");
                    f = true;
                }

                if (f == false)
                {
                    ((ZallaFen.TableHandler)this.mclsDocs).Edit();
                    this.SwitchEditMode(true);
                    this.SDTextControl1.GotoDataField(128, ZallaFen.Controls.IO.SDTextControl.enuExHandling.WriteSilent);
                }
			}
			catch (Exception exc)
			{
                this.mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

        /// <summary>
        /// Replaces the current document's layout with a template the user chooses and keeps the
        /// row data. It does nothing unless the record is updateable. The record is saved first,
        /// then the template is loaded and the row is read again from the database. The old file is
        /// deleted and the template-based document is saved in its place, the fields are filled
        /// with the editor hidden, the record is saved again, and editing restarts.
        /// </summary>
        private bool ReloadTemplateAndEditRecord(ZallaFen.ExHandler.enuExHandling OnEx)
        {
            try
            {
                if (((ZallaFen.TableHandler)this.mclsDocs).IsUpdateable == false)
                {
                    return false;
                }

                string sTemplatePath = "";
                // Pending changes are saved before the editor content is replaced; the result of
                // the save is not checked.
                this.RecordUpdate(ZallaFen.ExHandler.enuExHandling.Write);

                // The file path and id are taken before the template replaces the editor content
                // and before the row is read again.
                string sDocPath = this.mclsDocs.DocPath + this.mclsDocs.Filename?.ToString();
                string strFile = this.mclsDocs.IdDoc.ToString();
                this.txtControlID.Text = this.mclsDocs.IdDoc.ToString();
                sTemplatePath = this.SDTextControl1.DlgSelectTemplate(this.openFileDialog1, this.mclsDocs.TemplateType.CString(), "Default");
                // Cancelling the template choice stops here, but the save above has already
                // happened.
                if (String.IsNullOrEmpty(sTemplatePath))
                {
                    return false;
                }

                this.SDTextControl1.DocumentLoad(sTemplatePath, this.mclsDocs.TemplateType.CString(), ZallaFen.Controls.IO.SDTextControl.enuExHandling.Write);

                //Read Document from DB
                ((ZallaFen.TableHandlerDb)this.mclsDocs).Read(strFile, ZallaFen.ExHandler.enuExHandling.Write);


                //Delete old document file and save the document with the new template
                if (System.IO.File.Exists(sDocPath))
                {
                    System.IO.File.Delete(sDocPath);
                }

                // The first save writes the bare template to the old path. The second save, inside
                // RecordUpdate, writes the filled document to DocPath plus Filename.
                this.SDTextControl1.DocumentSave(sDocPath);
                this.SDTextControl.Visible = false;
                this.DatasDisplay();
                this.SDTextControl.Visible = true;
                this.RecordUpdate(ZallaFen.ExHandler.enuExHandling.Write);

                //Edit the Document
                this.RecordEdit();
                return true;
            }
            catch (Exception exc)
            {
                this.mclsAppSettings.ExHandler.HandleException(exc, OnEx);
                return false;
            }
        }

		/// <summary>
		/// Gate used before actions: returns true when nothing blocks the action. That is the case
		/// with no record, a record that is not updateable, or an Edit-mode record without changes.
		/// Otherwise the user is asked to save first.
		/// </summary>
		private bool ChangesUpdated()
		{
			try
			{
                if (((ZallaFen.TableHandler)this.mclsDocs).IsNothing || ((ZallaFen.TableHandler)this.mclsDocs).IsUpdateable == false)
				{
					return true;
				}
                // This shortcut only covers Edit mode, so a record in Add mode triggers the
                // question even without changes.
                if (this.IsModified == false && ((ZallaFen.TableHandler)this.mclsDocs).EditMode == ZallaFen.TableHandler.enuEditModes.emEdit)
				{
					return true;
				}
                // Yes returns the result of the save. No and cancel both return false, so the
                // caller stops; unlike CancelEdit, No here does not discard.
                if (this.mclsAppSettings.ExHandler.DlgFirstSaveChanges() == DialogResult.Yes)
				{
                    return this.RecordUpdate(ZallaFen.ExHandler.enuExHandling.Write);
				}
				return false;
			}
			catch (Exception exc)
			{
                this.mclsAppSettings.ExHandler.ShowException(exc);
				return false;
			}
		}

        /// <summary>
        /// Returns the TEMP environment folder passed through AddSlashToPath, or an empty string if
        /// that fails. The caller then uses the application folder.
        /// </summary>
        private string GetTempPath()
        {
            string getFolder="";
            try
            {
                getFolder = ZallaFen.Routines.AddSlashToPath(System.Environment.GetEnvironmentVariable("TEMP"), true);
                if (!string.IsNullOrEmpty(getFolder))
                {
                    return getFolder;
                }
            }
            catch (Exception exc)
            {
                this.mclsAppSettings.ExHandler.HandleException(exc, ZallaFen.ExHandler.enuExHandling.WriteCompleteSilentNoPs);
            }
            return getFolder;
        }

		/// <summary>
		/// Saves the letter as a PDF and sends it. Depending on the ini settings the file goes
		/// straight to a mail route or into a new record of the e-mail form with the file attached.
		/// The address supplies the recipient, the salutation and a matchcode suffix for the file
		/// name.
		/// </summary>
		private void RecordSendMailAsPdf()
		{
            // Holds the last step reached, so the error message can say how far the export got.
            string sMessage = "";
			try
			{
				if(((ZallaFen.TableHandler)this.mclsDocs).IsNothing)
				{
					ReadAndDisplayRecord(this.txtControlID.Text.ToString(),ZallaFen.ExHandler.enuExHandling.Write);
				}

				if (this.ChangesUpdated() != true)
				{
					return;
				}

				// The PDF export is subject to its own demo or licence check.
				if (this.mclsAppSettings.DemoLicenceHandler("PDFExport") == false)
				{
					return;
				}
				// Edit state is switched on before the PDF is written and off after a successful
				// save.
				this.SwitchEditMode(true);

				string sBetreff = "Brief";
				string sMatchdoc = "";
                string sEmail = "";
				string sAnrede = "";
                string sIdAdress = ZallaFen.DataHandler.CString(this.mclsDocs.IdAdress);


                // If the address cannot be read, the matchcode suffix, e-mail and salutation stay
                // empty, and the mail has no recipient.
                if(((ZallaFen.TableHandlerDb)this.mclsAdress).Read(this.mclsDocs.IdAdress.ToString(),ZallaFen.ExHandler.enuExHandling.WriteSilent)==true)
                {
                    // Spaces are removed from the matchcode and an underscore is put in front: "AB
                    // C" becomes "_ABC".
                    sMatchdoc = "_"+ZallaFen.DataHandler.CString(this.mclsAdress.Matchcode).Replace(" ", "");
                    sEmail = ZallaFen.DataHandler.CString(this.mclsAdress.Email);
                    sAnrede = ZallaFen.DataHandler.CString(this.mclsAdress.Salutation);
                }
                sMessage = "Adresse gelesen";
				string sPath = "";
				// By default the file goes to the temp folder. With
				// Program_StoreFilesInAppDirectory a document folder named id_type_company is
				// created instead.
				if ((!this.mclsAppSettings.IniValues.Program_StoreFilesInAppDirectory))
				{
					sPath = GetTempPath();
				}
				else 
				{
					mclsAppSettings.CreateDocFolder("Docs", this.mclsDocs.IdDoc.ToString() + "_" + this.mclsDocs.IdDocType.ToString() + "_" + this.mclsDocs.IdCompany.ToString(), out sPath);
				}
				if (string.IsNullOrEmpty(sPath))
				{
                    sMessage = "Temp Pfad konnte nicht ermittelt werden";
					sPath = ZallaFen.Routines.AddSlashToPath(AppSettings.AppPath, true);
				}
                // Example: company 1, document 42 and matchcode "AB C" give sPath + DocText() +
                // "_01_00000042_ABC.PDF".
                string sFile = sPath + this.mclsDocs.DocText() + "_" + ZallaFen.DataHandler.FormatValue(this.mclsDocs.IdCompany, "00") + "_" + ZallaFen.DataHandler.FormatValue(this.mclsDocs.IdDoc, "00000000") + sMatchdoc + ".PDF";
                sMessage = "Datei:" + sFile;
                this.SDTextControl1.FieldTextSetF(91, this.SDTextControl1.TextControl.Pages);
                this.SDTextControl1.DisplayInfo(sFile + " wird erstellt ...");
                this.SDTextControl1.TextControl.Save(sFile, TXTextControl.StreamType.AdobePDF);
                this.SDTextControl1.DisplayInfo("");
				this.SwitchEditMode(false);

                // Direct sending applies when any of the three routes is both enabled and set to
                // direct send. The branch below then prefers Email_UseThunderbird, then
                // Email_UseConsolidate, then simple MAPI, whichever pair made the condition true.
                if (this.mclsAppSettings.IniValues.Email_UseThunderbird && this.mclsAppSettings.IniValues.Email_ThunderbirdDirectSend ||
                        this.mclsAppSettings.IniValues.Email_UseSimpleMapi && this.mclsAppSettings.IniValues.Email_MapiDirectSend ||
                        this.mclsAppSettings.IniValues.Email_UseConsolidate && this.mclsAppSettings.IniValues.Email_ConsolidateDirectSend)
				{
                    string[] sArrAttached = new string[1];
                    sArrAttached[0] = sFile;
                    if (this.mclsAppSettings.IniValues.Email_UseThunderbird)
                    {
                        ZallaFen.Thunderbird.SendMail(sEmail, "", "", sBetreff, "", sArrAttached, true, true);
                    }
                    else if (this.mclsAppSettings.IniValues.Email_UseConsolidate)
                    {
                        ZallaFen.Consolidate.SendMail(sEmail, "", "", sBetreff, "", sArrAttached);
                    }
                    else
                    {
                        AppRoutines.SendMailSimpleMapi(sEmail, sBetreff, "", sArrAttached, true);
                    }
				}
				else
				{
                    // Without direct sending, the e-mail form opens with a new record pre-filled
                    // with address, subject, salutation and recipient, and the PDF is added as an
                    // attachment.
                    ZenlaVik.frmEMails frmX = new ZenlaVik.frmEMails(this.mclsAppSettings, 95);
                    frmX.Show();
                    ZallaFen.ScreenHandler.BringOpenFormToFront(frmX);
                    ((ZallaFen.TableHandler)frmX.Doc).Add();
                    frmX.Doc.IdAdress = sIdAdress;
                    frmX.Doc.Subject = sBetreff;
                    frmX.Doc.Salutation = sAnrede;
                    frmX.Doc.Recipient.Email = sEmail;
                    frmX.RecordAdd();
                    frmX.ListViewAttachmentsAddItem(sFile, "");
				}
			}
			catch(Exception exc)
			{
                // Display message together with the last reached step
                Exception exc2 = new Exception(exc.Message + Environment.NewLine + "LastMessage: " + sMessage,exc.InnerException);
                this.mclsAppSettings.ExHandler.ShowException(exc2, true);
			}
		}

        /// <summary>
        /// Prints the letter or shows a preview and returns whether DocumentPrint succeeded. The
        /// editor background is set to white for the output and restored afterwards. Without the
        /// letter module the demo marker replaces the id during output.
        /// </summary>
        public bool RecordPrint(bool preview)
        {
            bool f = false;
			
			try
			{
                if (((ZallaFen.TableHandler)this.mclsDocs).IsNothing)
				{
                    this.ReadAndDisplayRecord(this.txtControlID.Text.ToString(), ZallaFen.ExHandler.enuExHandling.Write);
				}

                if (this.ChangesUpdated() != true)
				{
					return false;
				}
                // The current background is stored so that it can be restored after the white
                // printout.
                System.Drawing.Color clrBackground = this.SDTextControl1.TextControl.BackColor;
				//Druckerhintergrund auf weiss 
                this.SDTextControl1.TextControl.BackColor = System.Drawing.Color.White;
				
                if (this.mclsAppSettings.IsLetterModulInstalled == false)
				{
                    this.DocumentDisplayID(true);
				}

                // The print job title is the document text plus the formatted number, and
                // Program_PrintingUsePageSize is passed on to the print call.
                f = this.SDTextControl1.DocumentPrint(this.mclsDocs.DocText() + " " + this.mclsDocs.IdDocFormatted(), preview, this.mclsAppSettings.IniValues.Program_PrintingUsePageSize);

                if (this.mclsAppSettings.IsDemoversion || this.mclsAppSettings.IsLetterModulInstalled == false)
				{
                    this.DocumentDisplayID(false);
				}
					
                //Backgroundfarbe des Docs zurückstellen auf ursprüngliche Farbe
                this.SDTextControl1.TextControl.BackColor = clrBackground;
                // Only a successful real print sets PrintoutOk and leaves edit state; a preview
                // changes nothing.
                if (preview == false)
				{
                    if (f == true)
					{
                        this.mclsDocs.UpdateStatus("PrintoutOk", true);
                        this.IsModified = false;
                        // IsModified is cleared just before, so CancelEdit does not ask to save.
                        this.CancelEdit();
					}
				}
			}
			catch (Exception exc)
			{
                this.mclsAppSettings.ExHandler.ShowException(exc);
			}

            return f;
        }

		/// <summary>
		/// Opens the address selection form for printing to several addresses. It receives the row
		/// handler and the editor control by reference.
		/// </summary>
		private void RecordPrintCircular()
		{
			try
			{
                if (((ZallaFen.TableHandler)this.mclsDocs).IsNothing)
				{
                    this.ReadAndDisplayRecord(this.txtControlID.Text.ToString(), ZallaFen.ExHandler.enuExHandling.Write);
				}

                if (this.ChangesUpdated() != true)
				{
					return;
				}

				this.SwitchEditMode(false);

                frmSelectAdress frm = new frmSelectAdress(this.mclsAppSettings, this.mclsDocs, ref this.SDTextControl1);

                frm.ShowDialog();
                frm.Dispose();
			}
			catch (Exception exc)
			{
                this.mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		/// <summary>
		/// Opens the document search for this document type. If an id is chosen, pending edits are
		/// settled and that record is loaded in browse state. Cancelling the search changes
		/// nothing.
		/// </summary>
		private void RecordSearch()
		{
			try
			{
				// Suche in Dokumenten
                frmDocsSearching frmX = new frmDocsSearching(this.mclsAppSettings, false);

                frmX.miParamDocType = this.miIdDocType;
                frmX.Text = this.mclsDocs.DocText(this.miIdDocType);
                frmX.ShowDialog();
                string strIDDoc = frmX.SelectedID;
                frmX.Dispose();

				if (!string.IsNullOrEmpty(strIDDoc))
				{
					if (CancelEdit() == false)
					{
						return;
					}

                    this.ReadAndDisplayRecord(strIDDoc, ZallaFen.ExHandler.enuExHandling.Write);
					this.SwitchEditMode(false);
				}
			}
			catch (Exception exc)
			{
                this.mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

        /// <summary>
        /// Saves the current record. Inside one transaction on the shared connection it updates the
        /// row, writes the id into field 102, runs the spell check and saves the file under DocPath
        /// plus Filename, and it commits only after the file save. On failure the transaction is
        /// rolled back, the edit mode from before the call is restored and the exception is
        /// reported according to OnEx. The handler's transaction is always cleared at the end.
        /// </summary>
        private bool RecordUpdate(ZallaFen.ExHandler.enuExHandling OnEx)
        {

            System.Data.IDbTransaction tr = null;
            bool function = false;
            // The edit mode is captured before Update so that a failed save can put it back.
            ZallaFen.TableHandler.enuEditModes iEditmode = ((ZallaFen.TableHandler)this.mclsDocs).EditMode;

            try
            {
                tr = this.mclsAppSettings.Connection.BeginTransaction();
                ((ZallaFen.TableHandlerDb)this.mclsDocs).Transaction = tr;

                ((ZallaFen.TableHandlerDb)this.mclsDocs).Update();

                // This runs after Update, so field 102 shows the IdDoc the row holds after the
                // write.
                this.DocumentDisplayID(false);
                this.DoSpellCheck();
                this.SDTextControl1.DocumentSave(this.DocPath + this.mclsDocs.Filename?.ToString());
                // A failure in the spell check or the file save happens before this commit and
                // rolls the row back.
                tr.Commit();

                this.Text = this.mclsDocs.DisplayText(true);
                this.txtControlID.Text = this.mclsDocs.IdDoc.ToString();
                // Both change marks are cleared only after the commit.
                this.IsModified = false;
                function = true;
            }
            catch (Exception exc)
            {
                if (tr != null)
                {
                    tr.Rollback();
                }
                ((ZallaFen.TableHandler)this.mclsDocs).EditMode = iEditmode;
                this.mclsAppSettings.ExHandler.HandleException(exc, OnEx);
            }
            finally
            {
                ((ZallaFen.TableHandlerDb)this.mclsDocs).Transaction = null;
            }

            return function;
        }
		#endregion

		/// <summary>
		/// Writes the row's values into the editor's data fields. The row's parameter set, with
		/// DocDate turned into a short date string, fills the named fields. Field 115 gets zip and
		/// city joined by a space, field 116 the country, fields 130 and 135 to 137 the clerk
		/// details, and field 129 the address appellation. Any active header or footer is
		/// deactivated first.
		/// </summary>
		private void DatasDisplay()
        {
            try
            {
                //ParamVals übergeben
                if (this.SDTextControl1.ActiveHeaderFooter != null)
                {
                    this.SDTextControl1.ActiveHeaderFooter.Deactivate();
                }
                ParamString psDocs = ((ZallaFen.TableHandler)this.mclsDocs).ParamString;
                psDocs.SetValue("DocDate", DataHandler.CDate(this.mclsDocs.DocDate).ToShortDateString());
                this.SDTextControl1.FieldTextSet(AppRoutines.CParamString2TxParamString(psDocs));

                //Postleitzahl und Ort an Textcontrol schicken
                this.SDTextControl1.FieldTextSet(115, this.mclsDocs.Zip?.ToString() + " " + ((object)this.mclsDocs.City)?.ToString());
                this.SDTextControl1.FieldTextSet(116, ((ZallaFen.TableHandler)this.mclsDocs).FieldValGet("Country"));

                //Sachbearbeiter
                if (ZallaFen.DataHandler.Zero2Space(this.mclsDocs.IdClerk) == "")
                {
                    //Wenn kein Sacharbeiter vorhanden, nimmt man den aktuell angemeldetetn
                    this.SDTextControl1.FieldTextSet(130, this.mclsAppSettings.UserShortcut);
                    this.SDTextControl1.FieldTextSet(135, this.mclsAppSettings.UserSender);
                    this.SDTextControl1.FieldTextSet(136, this.mclsAppSettings.UserPhoneBusiness);
                    this.SDTextControl1.FieldTextSet(137, "");
                }
                else
                {
                    // A stored clerk supplies all four clerk fields. Without one (Zero2Space gives
                    // an empty string), the logged-in user's shortcut, sender and business phone
                    // are used and field 137 is blanked.
                    this.SDTextControl1.FieldTextSet(130, this.mclsDocs.ClerkShortcut);
                    this.SDTextControl1.FieldTextSet(135, this.mclsDocs.ClerkSender);
                    this.SDTextControl1.FieldTextSet(136, this.mclsDocs.ClerkPhoneBusiness);
                    this.SDTextControl1.FieldTextSet(137, this.mclsDocs.ClerkFullName);
                }

                //Anrede der Adresse ins Template einstellen
                if (((ZallaFen.TableHandlerDb)this.mclsAdress).Read(this.mclsDocs.IdAdress.ToString(), ZallaFen.ExHandler.enuExHandling.WriteSilent))
                {
                    // The appellation is written only when the address read succeeds; otherwise
                    // field 129 keeps its previous text.
                    this.SDTextControl1.FieldTextSet(129, this.mclsAdress.Appelation.ToString());
                }
            }
            catch (Exception exc)
            {
                this.mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

		/// <summary>
		/// Opens the header data dialog for the row, pre-set to idAdress (empty from the menus).
		/// Only a confirmed dialog refreshes the fields and marks the letter as modified.
		/// </summary>
		private void DatasEdit(string idAdress)
		{
			try
			{
                frmLetters_Datas frm = new frmLetters_Datas(this.mclsAppSettings, this.mclsDocs, idAdress);
				frm.ShowDialog();

				if (frm.mbOkClicked)
				{
					this.DatasDisplay();
                    this.IsModified = true;
				}
				frm.Dispose();
			}
			catch (Exception exc)
			{
				this.mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

        /// <summary>
        /// The form's values are written to the ini file before the components are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			mclsAppSettings.SetIniFormValues(this);
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Lets the user pick a field and inserts it at the cursor; an id of 0 or less means
		/// nothing was chosen.
		/// </summary>
		private void FieldInsert(bool DataFields, bool DetailFields)
		{
			try
			{
				int iFieldID = this.SDTextControl1.DlgSelectField(DataFields, DetailFields, false);

				if (iFieldID > 0)
				{
					this.SDTextControl1.FieldInsert(iFieldID);
				}
			}
			catch (Exception exc)
			{
				this.mclsAppSettings.ExHandler.HandleException(exc, ZallaFen.ExHandler.enuExHandling.ShowMessage);
			}
		}

		/// <summary>
		/// Resets the form to no record: undoes pending row changes, sets IsNothing, rebuilds the
		/// title (with " (DEMO)" without the letter module), hides the editor and switches to
		/// browse state. Errors are ignored.
		/// </summary>
		private void FormClear()
		{
			try
			{
                ((ZallaFen.TableHandler)this.mclsDocs).CancelUpdate();
                ((ZallaFen.TableHandler)this.mclsDocs).IsNothing = true;
                this.Text = this.mclsDocs.DisplayText(true);
                if (this.mclsAppSettings.IsLetterModulInstalled == false)
				{
					this.Text = this.Text + " (DEMO)";
				}
                this.SDTextControl1.Visible = false;
                this.SwitchEditMode(false);
				
			}
			catch {}
		}

		
		/// <summary>
		/// Sets the controls for editing (true) or browsing (false). Navigation, new, edit and
		/// delete work only while browsing; save, cancel and the formatting menus and toolbars work
		/// only while editing. Errors are ignored.
		/// </summary>
		private void SwitchEditMode(bool bAllowEdit)
		{
			try
			{
                this.btnCancel.Enabled = bAllowEdit;
                this.btnCheck.Enabled = bAllowEdit;
				this.btnEdit.Enabled = !bAllowEdit;
				this.btnNew.Enabled = !bAllowEdit;
				this.btnNext.Enabled = !bAllowEdit;
				this.btnPrevious.Enabled = !bAllowEdit;
				this.btnSearch.Enabled = !bAllowEdit;
				this.btnDelete.Enabled = !bAllowEdit;
				
                this.SDTextControl1.SwitchEditMode(bAllowEdit);
				this.mnuDoc_Edit.Enabled = !bAllowEdit;
				this.mnuDoc_Save.Enabled = bAllowEdit;
				this.mnuView.Enabled = bAllowEdit;
				this.mnuEdit.Enabled = bAllowEdit;
				this.mnuInsert.Enabled = bAllowEdit;
				this.mnuFormat.Enabled = bAllowEdit;
				this.mnuTable.Enabled = bAllowEdit;

				// Bars[1] is the Standard toolbar. Index 0 (New) works while browsing, and indexes
				// 1 to 8 (Save to Paste) work while editing.
				this.barManager1.Bars[1].LinksPersistInfo[0].Item.Enabled = !bAllowEdit;
				this.barManager1.Bars[1].LinksPersistInfo[1].Item.Enabled = bAllowEdit;
				this.barManager1.Bars[1].LinksPersistInfo[2].Item.Enabled = bAllowEdit;
				this.barManager1.Bars[1].LinksPersistInfo[3].Item.Enabled = bAllowEdit;
				this.barManager1.Bars[1].LinksPersistInfo[4].Item.Enabled = bAllowEdit;
				this.barManager1.Bars[1].LinksPersistInfo[5].Item.Enabled = bAllowEdit;
				this.barManager1.Bars[1].LinksPersistInfo[6].Item.Enabled = bAllowEdit;
				this.barManager1.Bars[1].LinksPersistInfo[7].Item.Enabled = bAllowEdit;
				this.barManager1.Bars[1].LinksPersistInfo[8].Item.Enabled = bAllowEdit;
				
				// Bars[2] to Bars[4] are the Tabelle, Einfügen and Format toolbars, and all their
				// buttons work only while editing.
				this.barManager1.Bars[2].LinksPersistInfo[0].Item.Enabled = bAllowEdit;
				this.barManager1.Bars[2].LinksPersistInfo[1].Item.Enabled = bAllowEdit;
				this.barManager1.Bars[2].LinksPersistInfo[2].Item.Enabled = bAllowEdit;
				
				this.barManager1.Bars[3].LinksPersistInfo[0].Item.Enabled = bAllowEdit;
				this.barManager1.Bars[3].LinksPersistInfo[1].Item.Enabled = bAllowEdit;
				this.barManager1.Bars[3].LinksPersistInfo[2].Item.Enabled = bAllowEdit;
				this.barManager1.Bars[3].LinksPersistInfo[3].Item.Enabled = bAllowEdit;
				
				this.barManager1.Bars[4].LinksPersistInfo[0].Item.Enabled = bAllowEdit;
				this.barManager1.Bars[4].LinksPersistInfo[1].Item.Enabled = bAllowEdit;

                this.SearchVisibility();


				// Focus goes to the editor for editing and to the search box for browsing.
				if (bAllowEdit)
				{
                    this.SDTextControl1.Focus();
				}
				else
				{
					this.txtSuchfeld.Focus();
				}
			}
			catch {}
		}

		/// <summary>
		/// Loads the row's template into the editor and clears the detail table field row. A
		/// template name of "?" lets the user choose; an empty choice raises ErrTemplateMissing
		/// through the exception handler. Errors are reported with Write handling.
		/// </summary>
		private void TemplateLoad()
		{
			try
			{
                string strFile;

                if (this.mclsDocs.TemplateName == "?")
				{
                    strFile = this.SDTextControl1.DlgSelectTemplate(this.openFileDialog1, this.mclsDocs.TemplateType.CString(), "Default");
					if (string.IsNullOrEmpty(strFile))
					{
						this.mclsAppSettings.ExHandler.ThrowException(ZallaFen.ExHandler.enuMsgNoPs.ErrTemplateMissing);
					}
				}
				else
				{
                    // Example: template name "Brief" with template type "tx" gives TemplatesPath +
                    // "Brief.tx".
                    strFile = AppSettings.TemplatesPath + this.mclsDocs.TemplateName + "." + this.mclsDocs.TemplateType;
				}

                this.SDTextControl1.DocumentLoad(strFile, this.mclsDocs.TemplateType.CString(), ZallaFen.Controls.IO.SDTextControl.enuExHandling.Write);
                this.SDTextControl1.DetailTableFieldRowClear();
			}
			catch (Exception exc)
			{
                this.mclsAppSettings.ExHandler.HandleException(exc, ZallaFen.ExHandler.enuExHandling.Write);
			}

		}
		/// <summary>
		/// Creates and places the controls and sets up the context menu, the bottom button panel
		/// and the designer's main menu bar, which becomes Bars[0]. It also wires the handlers.
		/// KeyPreview is on, so frmLetters_KeyDown sees keys before the focused control.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DevExpress.Utils.SuperToolTip superToolTip23 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem40 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip24 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem41 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip25 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem42 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip26 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem43 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip27 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem44 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip28 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem45 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip29 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem46 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip30 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem47 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip31 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem48 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip32 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem49 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip36 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem53 = new DevExpress.Utils.ToolTipTitleItem();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.SDTextControl1 = new ZallaFen.Controls.IO.SDTextControl();
			this.cmnuPosition = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cmnuPosition_Edit = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.cmnuPosition_Datas = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.cmnuPosition_Cut = new System.Windows.Forms.ToolStripMenuItem();
			this.cmnuPosition_Copy = new System.Windows.Forms.ToolStripMenuItem();
			this.cmnuPosition_Paste = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.cmnuPosition_Character = new System.Windows.Forms.ToolStripMenuItem();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
			this.txtControlID = new ZallaFen.Controls.IO.SDTextBox();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.txtSuchfeld = new ZallaFen.Controls.IO.SDTextBox();
			this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
			this.btnNext = new DevExpress.XtraEditors.SimpleButton();
			this.btnPrevious = new DevExpress.XtraEditors.SimpleButton();
			this.btnNew = new DevExpress.XtraEditors.SimpleButton();
			this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
			this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnAppointment = new DevExpress.XtraEditors.SimpleButton();
			this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.mnuDoc = new DevExpress.XtraBars.BarSubItem();
			this.mnuDoc_New = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuDoc_Search = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuDoc_Edit = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuDoc_Convert = new DevExpress.XtraBars.BarSubItem();
			this.mnuDoc_Convert_TargetDoc1 = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuDoc_Convert_TargetDoc2 = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuDoc_Copy = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuDoc_Delete = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuDoc_BookOut = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuDoc_PageSetup = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuDoc_Preview = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuDoc_ReloadTemplate = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuDoc_Print = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuDoc_PrintCircular = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuDoc_Save = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuDoc_Export = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuDoc_MailAsPdf = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuDoc_Close = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuEdit = new DevExpress.XtraBars.BarSubItem();
			this.mnuEdit_DocDatas = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuEdit_PosDatas = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuEdit_Appointment = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuEdit_Activity = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuEdit_Undo = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuEdit_Redo = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuEdit_Cut = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuEdit_Copy = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuEdit_Paste = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuEdit_DataFieldDelete = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuEdit_DeleteLine = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuEdit_Headers = new DevExpress.XtraBars.BarCheckItem();
			this.mnuEdit_Footers = new DevExpress.XtraBars.BarCheckItem();
			this.mnuView = new DevExpress.XtraBars.BarSubItem();
			this.mnuView_Normal = new DevExpress.XtraBars.BarCheckItem();
			this.mnuView_PageLayout = new DevExpress.XtraBars.BarCheckItem();
			this.mnuView_HeadersAndFooters = new DevExpress.XtraBars.BarCheckItem();
			this.mnuView_Zoom = new DevExpress.XtraBars.BarSubItem();
			this.mnuView_Zoom_25 = new DevExpress.XtraBars.BarCheckItem();
			this.mnuView_Zoom_50 = new DevExpress.XtraBars.BarCheckItem();
			this.mnuView_Zoom_75 = new DevExpress.XtraBars.BarCheckItem();
			this.mnuView_Zoom_100 = new DevExpress.XtraBars.BarCheckItem();
			this.mnuView_Zoom_150 = new DevExpress.XtraBars.BarCheckItem();
			this.mnuView_Zoom_200 = new DevExpress.XtraBars.BarCheckItem();
			this.mnuInsert = new DevExpress.XtraBars.BarSubItem();
			this.mnuInsert_DataField = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuInsert_PageBreak = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuInsert_ImageRef = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuInsert_Image = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuInsert_DetailTable = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuFormat = new DevExpress.XtraBars.BarSubItem();
			this.mnuFormat_Character = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuFormat_Background = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuFormat_HeadersAndFooters = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuTable = new DevExpress.XtraBars.BarSubItem();
			this.mnuTable_Insert = new DevExpress.XtraBars.BarSubItem();
			this.mnuTable_Insert_Table = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuTable_Insert_ColToTheLeft = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuTable_insert_ColToTheRight = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuTable_Insert_RowAbove = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuTable_Insert_RowBelow = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuTable_Delete = new DevExpress.XtraBars.BarSubItem();
			this.mnuTable_Delete_Table = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuTable_Delete_Column = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuTable_Delete_Rows = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuTable_Split = new DevExpress.XtraBars.BarSubItem();
			this.mnuTable_Split_Above = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuTable_Split_Below = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuTable_Select = new DevExpress.XtraBars.BarSubItem();
			this.mnuTable_Select_Table = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuTable_Select_Row = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuTable_Select_Cell = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuTable_Properties = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuOptions = new DevExpress.XtraBars.BarSubItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.btnActivity = new DevExpress.XtraEditors.SimpleButton();
			this.cmnuPosition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtControlID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.SuspendLayout();
            // 
            // SDTextControl1
            // 
			this.SDTextControl1.AdvancedErrorMessages = false;
			this.SDTextControl1.AllowUndo = true;
			this.SDTextControl1.AppPath = null;
			this.SDTextControl1.ContextMenuStrip = this.cmnuPosition;
			this.SDTextControl1.DetailTableEditable = false;
			this.SDTextControl1.DetailTableId = 1000;
			this.SDTextControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SDTextControl1.FieldsPath = @"Templates\Fields\";
			this.SDTextControl1.FormattingPrinter = "Standard";
			this.SDTextControl1.FormType = "";
			this.SDTextControl1.HasButtonBar = true;
			this.SDTextControl1.HasHorizontalRulerBar = true;
			this.SDTextControl1.HasStatusBar = true;
			this.SDTextControl1.HasVerticalRulerBar = false;
			this.SDTextControl1.HtmlRowTemplateRaw = "";
			this.SDTextControl1.HtmlTableTemplate = "";
			this.SDTextControl1.IsModified = false;
			this.SDTextControl1.Location = new System.Drawing.Point(0, 24);
			this.SDTextControl1.Name = "SDTextControl1";
            this.SDTextControl1.PosDatas = null;
			this.SDTextControl1.RowAllowPageBreak = true;
			this.SDTextControl1.Size = new System.Drawing.Size(626, 404);
			this.SDTextControl1.SpellChecker = null;
			this.SDTextControl1.TabIndex = 0;
            this.SDTextControl1.TemplatesName = null;
			this.SDTextControl1.TemplatesPath = @"Templates\";
			this.SDTextControl1.UsedPrinter = null;
            // 
            // cmnuPosition
            // 
			this.cmnuPosition.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmnuPosition_Edit,
            this.toolStripSeparator1,
            this.cmnuPosition_Datas,
            this.toolStripSeparator2,
            this.cmnuPosition_Cut,
            this.cmnuPosition_Copy,
            this.cmnuPosition_Paste,
            this.toolStripSeparator3,
            this.cmnuPosition_Character});
			this.cmnuPosition.Name = "cmnuPosition";
			this.cmnuPosition.Size = new System.Drawing.Size(241, 154);
			this.cmnuPosition.Opened += new System.EventHandler(this.cmnuPosition_Popup);
            // 
            // cmnuPosition_Edit
            // 
			this.cmnuPosition_Edit.Name = "cmnuPosition_Edit";
			this.cmnuPosition_Edit.Size = new System.Drawing.Size(240, 22);
			this.cmnuPosition_Edit.Text = "Dokument bearbeiten";
			this.cmnuPosition_Edit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // toolStripSeparator1
            // 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(237, 6);
            // 
            // cmnuPosition_Datas
            // 
			this.cmnuPosition_Datas.Name = "cmnuPosition_Datas";
			this.cmnuPosition_Datas.Size = new System.Drawing.Size(240, 22);
			this.cmnuPosition_Datas.Text = "Kopfdaten anzeigen/bearbeiten";
			this.cmnuPosition_Datas.Click += new System.EventHandler(this.cmnuDatas_Click);
            // 
            // toolStripSeparator2
            // 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(237, 6);
            // 
            // cmnuPosition_Cut
            // 
			this.cmnuPosition_Cut.Name = "cmnuPosition_Cut";
			this.cmnuPosition_Cut.Size = new System.Drawing.Size(240, 22);
			this.cmnuPosition_Cut.Text = "Ausschneiden";
			this.cmnuPosition_Cut.Click += new System.EventHandler(this.mnuEdit_Cut_Click);
            // 
            // cmnuPosition_Copy
            // 
			this.cmnuPosition_Copy.Name = "cmnuPosition_Copy";
			this.cmnuPosition_Copy.Size = new System.Drawing.Size(240, 22);
			this.cmnuPosition_Copy.Text = "Kopieren";
			this.cmnuPosition_Copy.Click += new System.EventHandler(this.mnuEdit_Copy_Click);
            // 
            // cmnuPosition_Paste
            // 
			this.cmnuPosition_Paste.Name = "cmnuPosition_Paste";
			this.cmnuPosition_Paste.Size = new System.Drawing.Size(240, 22);
			this.cmnuPosition_Paste.Text = "Einfügen";
			this.cmnuPosition_Paste.Click += new System.EventHandler(this.mnuEdit_Paste_Click);
            // 
            // toolStripSeparator3
            // 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(237, 6);
            // 
            // cmnuPosition_Character
            // 
			this.cmnuPosition_Character.Name = "cmnuPosition_Character";
			this.cmnuPosition_Character.Size = new System.Drawing.Size(240, 22);
			this.cmnuPosition_Character.Text = "Zeichen";
			this.cmnuPosition_Character.Click += new System.EventHandler(this.cmnuCharacter_Click);
            // 
            // btnDelete
            // 
			this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDelete.Location = new System.Drawing.Point(486, 5);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem40.Text = "Löschen";
            superToolTip23.Items.Add(toolTipTitleItem40);
			this.btnDelete.SuperTip = superToolTip23;
			this.btnDelete.TabIndex = 879;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // txtControlID
            // 
			this.txtControlID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtControlID.DataField = "";
			this.txtControlID.Location = new System.Drawing.Point(75, 4);
            this.txtControlID.MaxLength = 0;
            this.txtControlID.Name = "txtControlID";
            this.txtControlID.Properties.NullValuePromptAlwaysVisible = false;
			this.txtControlID.Size = new System.Drawing.Size(11, 20);
			this.txtControlID.TabIndex = 878;
            this.txtControlID.TypeCode = 0;
            this.txtControlID.UseParentFont = true;
			this.txtControlID.Visible = false;
            // 
            // labelControl1
            // 
			this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(11, 7);
			this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(55, 13);
            this.labelControl1.TabIndex = 877;
            this.labelControl1.Text = "Suchbegriff";
            // 
            // txtSuchfeld
            // 
			this.txtSuchfeld.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtSuchfeld.DataField = "";
            this.txtSuchfeld.Location = new System.Drawing.Point(8, 25);
            this.txtSuchfeld.MaxLength = 0;
            this.txtSuchfeld.Name = "txtSuchfeld";
            this.txtSuchfeld.Properties.NullValuePromptAlwaysVisible = false;
            this.txtSuchfeld.Size = new System.Drawing.Size(90, 20);
            this.txtSuchfeld.TabIndex = 1;
            this.txtSuchfeld.TypeCode = 0;
            this.txtSuchfeld.UseParentFont = true;
            this.txtSuchfeld.KeyPress += new KeyPressEventHandler(this.txtSuchfeld_KeyPress);
            // 
            // btnCheck
            // 
			this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCheck.Location = new System.Drawing.Point(537, 5);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem41.Text = "Übernehmen";
            superToolTip24.Items.Add(toolTipTitleItem41);
			this.btnCheck.SuperTip = superToolTip24;
			this.btnCheck.TabIndex = 876;
			this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // btnNext
            // 
			this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnNext.Location = new System.Drawing.Point(189, 5);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem42.Text = "nächster Datensatz";
            superToolTip25.Items.Add(toolTipTitleItem42);
			this.btnNext.SuperTip = superToolTip25;
			this.btnNext.TabIndex = 875;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrevious
            // 
			this.btnPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnPrevious.Location = new System.Drawing.Point(105, 5);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem43.Text = "vorheriger Datensatz";
            superToolTip26.Items.Add(toolTipTitleItem43);
			this.btnPrevious.SuperTip = superToolTip26;
			this.btnPrevious.TabIndex = 874;
			this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnNew
            // 
			this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNew.Location = new System.Drawing.Point(276, 5);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem44.Text = "Neu";
            superToolTip27.Items.Add(toolTipTitleItem44);
			this.btnNew.SuperTip = superToolTip27;
			this.btnNew.TabIndex = 873;
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnSearch
            // 
			this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnSearch.Location = new System.Drawing.Point(147, 5);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem45.Text = "Suchen";
            superToolTip28.Items.Add(toolTipTitleItem45);
			this.btnSearch.SuperTip = superToolTip28;
			this.btnSearch.TabIndex = 869;
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnEdit
            // 
			this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnEdit.Location = new System.Drawing.Point(318, 5);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem46.Text = "Bearbeiten";
            superToolTip29.Items.Add(toolTipTitleItem46);
			this.btnEdit.SuperTip = superToolTip29;
			this.btnEdit.TabIndex = 872;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnCancel
            // 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(579, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem47.Text = "Abbrechen";
            superToolTip30.Items.Add(toolTipTitleItem47);
			this.btnCancel.SuperTip = superToolTip30;
			this.btnCancel.TabIndex = 870;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnAppointment
            // 
			this.btnAppointment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAppointment.Location = new System.Drawing.Point(402, 5);
            this.btnAppointment.Name = "btnAppointment";
            this.btnAppointment.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem48.Text = "Termin";
            superToolTip31.Items.Add(toolTipTitleItem48);
			this.btnAppointment.SuperTip = superToolTip31;
			this.btnAppointment.TabIndex = 880;
			this.btnAppointment.Click += new System.EventHandler(this.btnAppointment_Click);
            // 
            // btnPrint
            // 
			this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPrint.Location = new System.Drawing.Point(360, 5);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem49.Text = "Drucken";
            superToolTip32.Items.Add(toolTipTitleItem49);
			this.btnPrint.SuperTip = superToolTip32;
			this.btnPrint.TabIndex = 881;
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // barManager1
            // 
			this.barManager1.AllowCustomization = false;
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.mnuDoc,
            this.mnuDoc_New,
            this.mnuDoc_Search,
            this.mnuDoc_Edit,
            this.mnuDoc_Convert,
            this.mnuDoc_Convert_TargetDoc1,
            this.mnuDoc_Convert_TargetDoc2,
            this.mnuDoc_Copy,
            this.mnuDoc_Delete,
            this.mnuDoc_BookOut,
            this.mnuDoc_PageSetup,
            this.mnuDoc_Preview,
            this.mnuDoc_Print,
            this.mnuDoc_PrintCircular,
            this.mnuDoc_Save,
            this.mnuDoc_Export,
            this.mnuDoc_Close,
            this.mnuView,
            this.mnuView_Normal,
            this.mnuView_PageLayout,
            this.mnuView_HeadersAndFooters,
            this.mnuView_Zoom,
            this.mnuView_Zoom_25,
            this.mnuView_Zoom_50,
            this.mnuView_Zoom_75,
            this.mnuView_Zoom_100,
            this.mnuView_Zoom_150,
            this.mnuView_Zoom_200,
            this.mnuEdit,
            this.mnuEdit_DocDatas,
            this.mnuEdit_PosDatas,
            this.mnuEdit_Appointment,
            this.mnuEdit_Undo,
            this.mnuEdit_Redo,
            this.mnuEdit_Cut,
            this.mnuEdit_Copy,
            this.mnuEdit_Paste,
            this.mnuEdit_DataFieldDelete,
            this.mnuEdit_DeleteLine,
            this.mnuEdit_Headers,
            this.mnuEdit_Footers,
            this.mnuInsert,
            this.mnuInsert_DataField,
            this.mnuInsert_PageBreak,
            this.mnuInsert_ImageRef,
            this.mnuInsert_Image,
            this.mnuInsert_DetailTable,
            this.mnuFormat,
            this.mnuFormat_Character,
            this.mnuFormat_HeadersAndFooters,
            this.mnuTable,
            this.mnuTable_Insert,
            this.mnuTable_Delete,
            this.mnuTable_Split,
            this.mnuTable_Select,
            this.mnuTable_Properties,
			this.mnuTable_Insert_Table,
            this.mnuTable_Insert_ColToTheLeft,
            this.mnuTable_insert_ColToTheRight,
            this.mnuTable_Insert_RowAbove,
            this.mnuTable_Insert_RowBelow,
            this.mnuTable_Delete_Table,
            this.mnuTable_Delete_Column,
            this.mnuTable_Delete_Rows,
            this.mnuTable_Split_Above,
            this.mnuTable_Split_Below,
            this.mnuTable_Select_Table,
            this.mnuTable_Select_Row,
            this.mnuTable_Select_Cell,
            this.mnuOptions,this.mnuFormat_Background,this.mnuDoc_ReloadTemplate,this.mnuEdit_Activity,this.mnuDoc_MailAsPdf});
			this.barManager1.MaxItemId = 74;
            // 
            // bar1
            // 
			this.bar1.Appearance.Options.UseFont = true;
			this.bar1.BarName = "Tools";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuView),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuFormat),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuOptions)});
			this.bar1.OptionsBar.AllowQuickCustomization = false;
			this.bar1.OptionsBar.DisableClose = true;
			this.bar1.OptionsBar.DisableCustomization = true;
			this.bar1.OptionsBar.DrawDragBorder = false;
			this.bar1.OptionsBar.UseWholeRow = true;
			this.bar1.Text = "Main";
            // 
            // mnuDoc
            // 
			this.mnuDoc.Caption = "Brief";
			this.mnuDoc.Id = 0;
			this.mnuDoc.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_New),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Search),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Edit),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.mnuDoc_Convert, false),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Copy),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Delete),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_BookOut),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_PageSetup, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Preview),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_ReloadTemplate),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Print),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_PrintCircular),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Save, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Export),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_MailAsPdf),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Close, true)});
			this.mnuDoc.Name = "mnuDoc";
			this.mnuDoc.Popup += new System.EventHandler(this.mnuDoc_Popup);
            // 
            // mnuDoc_New
            // 
			this.mnuDoc_New.Appearance.Options.UseFont = true;
			this.mnuDoc_New.Caption = "Neu";
			this.mnuDoc_New.Id = 1;
			this.mnuDoc_New.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N));
			this.mnuDoc_New.Name = "mnuDoc_New";
			this.mnuDoc_New.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_New_Click);
            // 
            // mnuDoc_Search
            // 
			this.mnuDoc_Search.Appearance.Options.UseFont = true;
			this.mnuDoc_Search.Caption = "Suchen";
			this.mnuDoc_Search.Id = 2;
			this.mnuDoc_Search.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F));
			this.mnuDoc_Search.Name = "mnuDoc_Search";
			this.mnuDoc_Search.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Search_Click);
            // 
            // mnuDoc_Edit
            // 
			this.mnuDoc_Edit.Appearance.Options.UseFont = true;
			this.mnuDoc_Edit.Caption = "Bearbeiten";
			this.mnuDoc_Edit.Id = 3;
			this.mnuDoc_Edit.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E));
			this.mnuDoc_Edit.Name = "mnuDoc_Edit";
			this.mnuDoc_Edit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Edit_Click);
            // 
            // mnuDoc_Convert
            // 
			this.mnuDoc_Convert.Appearance.Options.UseFont = true;
			this.mnuDoc_Convert.Caption = "Übernehmen";
			this.mnuDoc_Convert.Id = 4;
			this.mnuDoc_Convert.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Convert_TargetDoc1),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Convert_TargetDoc2)});
			this.mnuDoc_Convert.Name = "mnuDoc_Convert";
            // 
            // mnuDoc_Convert_TargetDoc1
            // 
			this.mnuDoc_Convert_TargetDoc1.Appearance.Options.UseFont = true;
			this.mnuDoc_Convert_TargetDoc1.Caption = "TargetDoc1";
			this.mnuDoc_Convert_TargetDoc1.Id = 5;
			this.mnuDoc_Convert_TargetDoc1.Name = "mnuDoc_Convert_TargetDoc1";
            // 
            // mnuDoc_Convert_TargetDoc2
            // 
			this.mnuDoc_Convert_TargetDoc2.Appearance.Options.UseFont = true;
			this.mnuDoc_Convert_TargetDoc2.Caption = "TargetDoc2";
			this.mnuDoc_Convert_TargetDoc2.Id = 6;
			this.mnuDoc_Convert_TargetDoc2.Name = "mnuDoc_Convert_TargetDoc2";
            // 
            // mnuDoc_Copy
            // 
			this.mnuDoc_Copy.Appearance.Options.UseFont = true;
			this.mnuDoc_Copy.Caption = "Kopieren";
			this.mnuDoc_Copy.Id = 7;
			this.mnuDoc_Copy.Name = "mnuDoc_Copy";
			this.mnuDoc_Copy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Copy_Click);
            // 
            // mnuDoc_Delete
            // 
			this.mnuDoc_Delete.Appearance.Options.UseFont = true;
			this.mnuDoc_Delete.Caption = "Löschen";
			this.mnuDoc_Delete.Id = 8;
			this.mnuDoc_Delete.Name = "mnuDoc_Delete";
			this.mnuDoc_Delete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Delete_Click);
            // 
            // mnuDoc_BookOut
            // 
			this.mnuDoc_BookOut.Appearance.Options.UseFont = true;
			this.mnuDoc_BookOut.Caption = "Als erledigt kennzeichnen";
			this.mnuDoc_BookOut.Id = 9;
			this.mnuDoc_BookOut.Name = "mnuDoc_BookOut";
			this.mnuDoc_BookOut.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_BookOut_Click);
            // 
            // mnuDoc_PageSetup
            // 
			this.mnuDoc_PageSetup.Appearance.Options.UseFont = true;
			this.mnuDoc_PageSetup.Caption = "Seite einrichten";
			this.mnuDoc_PageSetup.Id = 10;
			this.mnuDoc_PageSetup.Name = "mnuDoc_PageSetup";
			this.mnuDoc_PageSetup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_PageSetup_Click);
            // 
            // mnuDoc_Preview
            // 
			this.mnuDoc_Preview.Appearance.Options.UseFont = true;
			this.mnuDoc_Preview.Caption = "Seitenvorschau";
			this.mnuDoc_Preview.Id = 11;
			this.mnuDoc_Preview.Name = "mnuDoc_Preview";
			this.mnuDoc_Preview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Preview_Click);
            // 
            // mnuDoc_ReloadTemplate
            // 
            this.mnuDoc_ReloadTemplate.Appearance.Options.UseFont = true;
			this.mnuDoc_ReloadTemplate.Caption = "Vorlage neu laden";
            this.mnuDoc_ReloadTemplate.Id = 71;
            this.mnuDoc_ReloadTemplate.Name = "mnuDoc_ReloadTemplate";
            this.mnuDoc_ReloadTemplate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_ReloadTemplate_ItemClick);
            // 
            // mnuDoc_Print
            // 
			this.mnuDoc_Print.Appearance.Options.UseFont = true;
			this.mnuDoc_Print.Caption = "Drucken";
			this.mnuDoc_Print.Id = 12;
			this.mnuDoc_Print.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P));
			this.mnuDoc_Print.Name = "mnuDoc_Print";
			this.mnuDoc_Print.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Print_Click);
            // 
            // mnuDoc_PrintCircular
            // 
			this.mnuDoc_PrintCircular.Appearance.Options.UseFont = true;
			this.mnuDoc_PrintCircular.Caption = "Drucken (an mehrere Adressen)";
			this.mnuDoc_PrintCircular.Id = 13;
			this.mnuDoc_PrintCircular.Name = "mnuDoc_PrintCircular";
			this.mnuDoc_PrintCircular.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_PrintCircular_Click);
            // 
            // mnuDoc_Save
            // 
			this.mnuDoc_Save.Appearance.Options.UseFont = true;
			this.mnuDoc_Save.Caption = "Speichern";
			this.mnuDoc_Save.Id = 14;
			this.mnuDoc_Save.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S));
			this.mnuDoc_Save.Name = "mnuDoc_Save";
			this.mnuDoc_Save.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Save_Click);
            // 
            // mnuDoc_Export
            // 
			this.mnuDoc_Export.Appearance.Options.UseFont = true;
			this.mnuDoc_Export.Caption = "Exportieren";
			this.mnuDoc_Export.Id = 15;
			this.mnuDoc_Export.Name = "mnuDoc_Export";
			this.mnuDoc_Export.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Export_Click);
			// 
			// mnuDoc_MailAsPdf
			// 
			this.mnuDoc_MailAsPdf.Appearance.Options.UseFont = true;
			this.mnuDoc_MailAsPdf.Caption = "Als PDF mailen";
			this.mnuDoc_MailAsPdf.Id = 73;
			this.mnuDoc_MailAsPdf.Name = "mnuDoc_MailAsPdf";
			this.mnuDoc_MailAsPdf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_MailAsPdf_ItemClick);
            // 
            // mnuDoc_Close
            // 
			this.mnuDoc_Close.Appearance.Options.UseFont = true;
			this.mnuDoc_Close.Caption = "Schliessen";
			this.mnuDoc_Close.Id = 16;
			this.mnuDoc_Close.Name = "mnuDoc_Close";
			this.mnuDoc_Close.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Close_Click);
            // 
            // mnuEdit
            // 
			this.mnuEdit.Caption = "Bearbeiten";
			this.mnuEdit.Id = 28;
			this.mnuEdit.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_DocDatas),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.mnuEdit_PosDatas, false),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_Appointment),
			new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_Activity),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.mnuEdit_Undo, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.mnuEdit_Redo, false),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_Cut, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_Copy),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_Paste),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_DataFieldDelete, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.mnuEdit_DeleteLine, false),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_Headers, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_Footers)});
			this.mnuEdit.Name = "mnuEdit";
            // 
            // mnuEdit_DocDatas
            // 
			this.mnuEdit_DocDatas.Appearance.Options.UseFont = true;
			this.mnuEdit_DocDatas.Caption = "Kopfdaten";
			this.mnuEdit_DocDatas.Id = 29;
			this.mnuEdit_DocDatas.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.K));
			this.mnuEdit_DocDatas.Name = "mnuEdit_DocDatas";
			this.mnuEdit_DocDatas.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_DocDatas_Click);
            // 
            // mnuEdit_PosDatas
            // 
			this.mnuEdit_PosDatas.Appearance.Options.UseFont = true;
			this.mnuEdit_PosDatas.Caption = "Position";
			this.mnuEdit_PosDatas.Id = 30;
			this.mnuEdit_PosDatas.Name = "mnuEdit_PosDatas";
            // 
            // mnuEdit_Appointment
            // 
			this.mnuEdit_Appointment.Appearance.Options.UseFont = true;
			this.mnuEdit_Appointment.Caption = "Termin";
			this.mnuEdit_Appointment.Id = 31;
			this.mnuEdit_Appointment.Name = "mnuEdit_Appointment";
			this.mnuEdit_Appointment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_Appointment_Click);
            // 
            // mnuEdit_Activity
            // 
			this.mnuEdit_Activity.Appearance.Options.UseFont = true;
			this.mnuEdit_Activity.Caption = "Aktivität";
			this.mnuEdit_Activity.Id = 72;
			this.mnuEdit_Activity.Name = "mnuEdit_Activity";
			this.mnuEdit_Activity.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_Activity_ItemClick);
            // 
            // mnuEdit_Undo
            // 
			this.mnuEdit_Undo.Appearance.Options.UseFont = true;
			this.mnuEdit_Undo.Caption = "Rückgängig";
			this.mnuEdit_Undo.Id = 32;
			this.mnuEdit_Undo.Name = "mnuEdit_Undo";
            // 
            // mnuEdit_Redo
            // 
			this.mnuEdit_Redo.Appearance.Options.UseFont = true;
			this.mnuEdit_Redo.Caption = "Wiederholen";
			this.mnuEdit_Redo.Id = 33;
			this.mnuEdit_Redo.Name = "mnuEdit_Redo";
            // 
            // mnuEdit_Cut
            // 
			this.mnuEdit_Cut.Appearance.Options.UseFont = true;
			this.mnuEdit_Cut.Caption = "Ausschneiden";
			this.mnuEdit_Cut.Id = 34;
			this.mnuEdit_Cut.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X));
			this.mnuEdit_Cut.Name = "mnuEdit_Cut";
			this.mnuEdit_Cut.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_Cut_Click);
            // 
            // mnuEdit_Copy
            // 
			this.mnuEdit_Copy.Appearance.Options.UseFont = true;
			this.mnuEdit_Copy.Caption = "Kopieren";
			this.mnuEdit_Copy.Id = 35;
			this.mnuEdit_Copy.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C));
			this.mnuEdit_Copy.Name = "mnuEdit_Copy";
			this.mnuEdit_Copy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_Copy_Click);
            // 
            // mnuEdit_Paste
            // 
			this.mnuEdit_Paste.Appearance.Options.UseFont = true;
			this.mnuEdit_Paste.Caption = "Einfügen";
			this.mnuEdit_Paste.Id = 36;
			this.mnuEdit_Paste.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V));
			this.mnuEdit_Paste.Name = "mnuEdit_Paste";
			this.mnuEdit_Paste.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_Paste_Click);
            // 
            // mnuEdit_DataFieldDelete
            // 
			this.mnuEdit_DataFieldDelete.Appearance.Options.UseFont = true;
			this.mnuEdit_DataFieldDelete.Caption = "Datenfeld entfernen";
			this.mnuEdit_DataFieldDelete.Id = 37;
			this.mnuEdit_DataFieldDelete.Name = "mnuEdit_DataFieldDelete";
			this.mnuEdit_DataFieldDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_DataFieldDelete_Click);
            // 
            // mnuEdit_DeleteLine
            // 
			this.mnuEdit_DeleteLine.Appearance.Options.UseFont = true;
			this.mnuEdit_DeleteLine.Caption = "Position löschen";
			this.mnuEdit_DeleteLine.Id = 38;
			this.mnuEdit_DeleteLine.Name = "mnuEdit_DeleteLine";
            // 
            // mnuEdit_Headers
            // 
			this.mnuEdit_Headers.Appearance.Options.UseFont = true;
			this.mnuEdit_Headers.Caption = "Kopfzeile";
			this.mnuEdit_Headers.Id = 39;
			this.mnuEdit_Headers.Name = "mnuEdit_Headers";
			this.mnuEdit_Headers.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_Headers_Click);
            // 
            // mnuEdit_Footers
            // 
			this.mnuEdit_Footers.Appearance.Options.UseFont = true;
			this.mnuEdit_Footers.Caption = "Fusszeile";
			this.mnuEdit_Footers.Id = 40;
			this.mnuEdit_Footers.Name = "mnuEdit_Footers";
			this.mnuEdit_Footers.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_Footers_Click);
            // 
            // mnuView
            // 
			this.mnuView.Caption = "Ansicht";
			this.mnuView.Id = 17;
			this.mnuView.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.mnuView_Normal, false),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.mnuView_PageLayout, false),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuView_HeadersAndFooters, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuView_Zoom, true)});
			this.mnuView.Name = "mnuView";
			this.mnuView.Popup += new System.EventHandler(this.mnuView_Popup);
            // 
            // mnuView_Normal
            // 
			this.mnuView_Normal.Appearance.Options.UseFont = true;
			this.mnuView_Normal.Caption = "Normal";
			this.mnuView_Normal.Id = 18;
			this.mnuView_Normal.Name = "mnuView_Normal";
            // 
            // mnuView_PageLayout
            // 
			this.mnuView_PageLayout.Appearance.Options.UseFont = true;
			this.mnuView_PageLayout.Caption = "Seitenlayout";
			this.mnuView_PageLayout.Id = 19;
			this.mnuView_PageLayout.Name = "mnuView_PageLayout";
            // 
            // mnuView_HeadersAndFooters
            // 
			this.mnuView_HeadersAndFooters.Appearance.Options.UseFont = true;
			this.mnuView_HeadersAndFooters.Caption = "Kopf- und Fusszeilen";
			this.mnuView_HeadersAndFooters.Id = 20;
			this.mnuView_HeadersAndFooters.Name = "mnuView_HeadersAndFooters";
			this.mnuView_HeadersAndFooters.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuView_HeadersAndFooters_Click);
            // 
            // mnuView_Zoom
            // 
			this.mnuView_Zoom.Appearance.Options.UseFont = true;
			this.mnuView_Zoom.Caption = "Zoom";
			this.mnuView_Zoom.Id = 21;
			this.mnuView_Zoom.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuView_Zoom_25),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuView_Zoom_50),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuView_Zoom_75),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuView_Zoom_100),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuView_Zoom_150),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuView_Zoom_200)});
			this.mnuView_Zoom.Name = "mnuView_Zoom";
			this.mnuView_Zoom.Popup += new System.EventHandler(this.mnuView_Zoom_Popup);
            // 
            // mnuView_Zoom_25
            // 
			this.mnuView_Zoom_25.Appearance.Options.UseFont = true;
			this.mnuView_Zoom_25.Caption = "25%";
			this.mnuView_Zoom_25.Id = 22;
			this.mnuView_Zoom_25.Name = "mnuView_Zoom_25";
			this.mnuView_Zoom_25.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuView_Zoom_25_Click);
            // 
            // mnuView_Zoom_50
            // 
			this.mnuView_Zoom_50.Appearance.Options.UseFont = true;
			this.mnuView_Zoom_50.Caption = "50%";
			this.mnuView_Zoom_50.Id = 23;
			this.mnuView_Zoom_50.Name = "mnuView_Zoom_50";
			this.mnuView_Zoom_50.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuView_Zoom_50_Click);
            // 
            // mnuView_Zoom_75
            // 
			this.mnuView_Zoom_75.Appearance.Options.UseFont = true;
			this.mnuView_Zoom_75.Caption = "75%";
			this.mnuView_Zoom_75.Id = 24;
			this.mnuView_Zoom_75.Name = "mnuView_Zoom_75";
			this.mnuView_Zoom_75.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuView_Zoom_75_Click);
            // 
            // mnuView_Zoom_100
            // 
			this.mnuView_Zoom_100.Appearance.Options.UseFont = true;
			this.mnuView_Zoom_100.Caption = "100%";
			this.mnuView_Zoom_100.Id = 25;
			this.mnuView_Zoom_100.Name = "mnuView_Zoom_100";
			this.mnuView_Zoom_100.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuView_Zoom_100_Click);
            // 
            // mnuView_Zoom_150
            // 
			this.mnuView_Zoom_150.Appearance.Options.UseFont = true;
			this.mnuView_Zoom_150.Caption = "150%";
			this.mnuView_Zoom_150.Id = 26;
			this.mnuView_Zoom_150.Name = "mnuView_Zoom_150";
			this.mnuView_Zoom_150.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuView_Zoom_150_Click);
            // 
            // mnuView_Zoom_200
            // 
			this.mnuView_Zoom_200.Appearance.Options.UseFont = true;
			this.mnuView_Zoom_200.Caption = "200%";
			this.mnuView_Zoom_200.Id = 27;
			this.mnuView_Zoom_200.Name = "mnuView_Zoom_200";
			this.mnuView_Zoom_200.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuView_Zoom_200_Click);
            // 
            // mnuInsert
            // 
			this.mnuInsert.Caption = "Einfügen";
			this.mnuInsert.Id = 41;
			this.mnuInsert.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_DataField),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_PageBreak),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_ImageRef, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_Image),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.mnuInsert_DetailTable, false)});
			this.mnuInsert.Name = "mnuInsert";
            // 
            // mnuInsert_DataField
            // 
			this.mnuInsert_DataField.Appearance.Options.UseFont = true;
			this.mnuInsert_DataField.Caption = "Datenfeld";
			this.mnuInsert_DataField.Id = 42;
			this.mnuInsert_DataField.Name = "mnuInsert_DataField";
			this.mnuInsert_DataField.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_DataField_Click);
            // 
            // mnuInsert_PageBreak
            // 
			this.mnuInsert_PageBreak.Appearance.Options.UseFont = true;
			this.mnuInsert_PageBreak.Caption = "Seitenvorschub";
			this.mnuInsert_PageBreak.Id = 43;
			this.mnuInsert_PageBreak.Name = "mnuInsert_PageBreak";
			this.mnuInsert_PageBreak.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_PageBreak_Click);
            // 
            // mnuInsert_ImageRef
            // 
			this.mnuInsert_ImageRef.Appearance.Options.UseFont = true;
			this.mnuInsert_ImageRef.Caption = "Grafik (Verweis)";
			this.mnuInsert_ImageRef.Id = 44;
			this.mnuInsert_ImageRef.Name = "mnuInsert_ImageRef";
			this.mnuInsert_ImageRef.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_ImageRef_Click);
            // 
            // mnuInsert_Image
            // 
			this.mnuInsert_Image.Appearance.Options.UseFont = true;
			this.mnuInsert_Image.Caption = "Grafik (eingebettet)";
			this.mnuInsert_Image.Id = 45;
			this.mnuInsert_Image.Name = "mnuInsert_Image";
			this.mnuInsert_Image.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_Image_Click);
            // 
            // mnuInsert_DetailTable
            // 
			this.mnuInsert_DetailTable.Appearance.Options.UseFont = true;
			this.mnuInsert_DetailTable.Caption = "Detailtabelle";
			this.mnuInsert_DetailTable.Id = 46;
			this.mnuInsert_DetailTable.Name = "mnuInsert_DetailTable";
            // 
            // mnuFormat
            // 
			this.mnuFormat.Appearance.Options.UseFont = true;
			this.mnuFormat.Caption = "Format";
			this.mnuFormat.Id = 47;
			this.mnuFormat.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuFormat_Character),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuFormat_Background),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuFormat_HeadersAndFooters, true)});
			this.mnuFormat.Name = "mnuFormat";
            // 
            // mnuFormat_Character
            // 
			this.mnuFormat_Character.Appearance.Options.UseFont = true;
			this.mnuFormat_Character.Caption = "Zeichen";
			this.mnuFormat_Character.Id = 48;
			this.mnuFormat_Character.Name = "mnuFormat_Character";
			this.mnuFormat_Character.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuFormat_Character_Click);
            // 
            // mnuFormat_Background
            // 
			this.mnuFormat_Background.Appearance.Options.UseFont = true;
			this.mnuFormat_Background.Caption = "Hintergrund";
			this.mnuFormat_Background.Id = 70;
			this.mnuFormat_Background.Name = "mnuFormat_Background";
			this.mnuFormat_Background.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuFormat_Background_ItemClick);

            // 
            // mnuFormat_HeadersAndFooters
            // 
			this.mnuFormat_HeadersAndFooters.Appearance.Options.UseFont = true;
			this.mnuFormat_HeadersAndFooters.Caption = "Kopf- und Fusszeilen";
			this.mnuFormat_HeadersAndFooters.Id = 49;
			this.mnuFormat_HeadersAndFooters.Name = "mnuFormat_HeadersAndFooters";
			this.mnuFormat_HeadersAndFooters.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuFormat_HeadersAndFooters_Click);
            // 
            // mnuTable
            // 
			this.mnuTable.Appearance.Options.UseFont = true;
			this.mnuTable.Caption = "Tabelle";
			this.mnuTable.Id = 50;
			this.mnuTable.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Insert),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Delete),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Split),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Select),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Properties)});
			this.mnuTable.Name = "mnuTable";
            // 
            // mnuTable_Insert
            // 
			this.mnuTable_Insert.Appearance.Options.UseFont = true;
			this.mnuTable_Insert.Caption = "Einfügen";
			this.mnuTable_Insert.Id = 80;
			this.mnuTable_Insert.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Insert_Table),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Insert_ColToTheLeft, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_insert_ColToTheRight),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Insert_RowAbove, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Insert_RowBelow)});
			this.mnuTable_Insert.Name = "mnuTable_Insert";
            // 
            // mnuTable_Insert_Table
            // 
			this.mnuTable_Insert_Table.Appearance.Options.UseFont = true;
			this.mnuTable_Insert_Table.Caption = "Tabelle";
			this.mnuTable_Insert_Table.Id = 86;
			this.mnuTable_Insert_Table.Name = "mnuTable_Insert_Table";
			this.mnuTable_Insert_Table.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Insert_Table_Click);
            // 
            // mnuTable_Insert_ColToTheLeft
            // 
			this.mnuTable_Insert_ColToTheLeft.Appearance.Options.UseFont = true;
			this.mnuTable_Insert_ColToTheLeft.Caption = "Spalte links";
			this.mnuTable_Insert_ColToTheLeft.Id = 87;
			this.mnuTable_Insert_ColToTheLeft.Name = "mnuTable_Insert_ColToTheLeft";
			this.mnuTable_Insert_ColToTheLeft.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Insert_ColToTheLeft_Click);
            // 
            // mnuTable_insert_ColToTheRight
            // 
			this.mnuTable_insert_ColToTheRight.Appearance.Options.UseFont = true;
			this.mnuTable_insert_ColToTheRight.Caption = "Spalte rechts";
			this.mnuTable_insert_ColToTheRight.Id = 88;
			this.mnuTable_insert_ColToTheRight.Name = "mnuTable_insert_ColToTheRight";
			this.mnuTable_insert_ColToTheRight.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_insert_ColToTheRight_Click);
            // 
            // mnuTable_Insert_RowAbove
            // 
			this.mnuTable_Insert_RowAbove.Appearance.Options.UseFont = true;
			this.mnuTable_Insert_RowAbove.Caption = "Zeile oben";
			this.mnuTable_Insert_RowAbove.Id = 89;
			this.mnuTable_Insert_RowAbove.Name = "mnuTable_Insert_RowAbove";
			this.mnuTable_Insert_RowAbove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Insert_RowAbove_Click);
            // 
            // mnuTable_Insert_RowBelow
            // 
			this.mnuTable_Insert_RowBelow.Appearance.Options.UseFont = true;
			this.mnuTable_Insert_RowBelow.Caption = "Zeile unten";
			this.mnuTable_Insert_RowBelow.Id = 90;
			this.mnuTable_Insert_RowBelow.Name = "mnuTable_Insert_RowBelow";
			this.mnuTable_Insert_RowBelow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Insert_RowBelow_Click);
            // 
            // mnuTable_Delete
            // 
			this.mnuTable_Delete.Appearance.Options.UseFont = true;
			this.mnuTable_Delete.Caption = "Löschen";
			this.mnuTable_Delete.Id = 81;
			this.mnuTable_Delete.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Delete_Table),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Delete_Column),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Delete_Rows)});
			this.mnuTable_Delete.Name = "mnuTable_Delete";
            // 
            // mnuTable_Delete_Table
            // 
			this.mnuTable_Delete_Table.Appearance.Options.UseFont = true;
			this.mnuTable_Delete_Table.Caption = "Tabelle";
			this.mnuTable_Delete_Table.Id = 91;
			this.mnuTable_Delete_Table.Name = "mnuTable_Delete_Table";
			this.mnuTable_Delete_Table.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Delete_Table_Click);
            // 
            // mnuTable_Delete_Column
            // 
			this.mnuTable_Delete_Column.Appearance.Options.UseFont = true;
			this.mnuTable_Delete_Column.Caption = "Spalte";
			this.mnuTable_Delete_Column.Id = 92;
			this.mnuTable_Delete_Column.Name = "mnuTable_Delete_Column";
			this.mnuTable_Delete_Column.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Delete_Column_Click);
            // 
            // mnuTable_Delete_Rows
            // 
			this.mnuTable_Delete_Rows.Appearance.Options.UseFont = true;
			this.mnuTable_Delete_Rows.Caption = "Zeile";
			this.mnuTable_Delete_Rows.Id = 93;
			this.mnuTable_Delete_Rows.Name = "mnuTable_Delete_Rows";
			this.mnuTable_Delete_Rows.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Delete_Rows_Click);
            // 
            // mnuTable_Split
            // 
			this.mnuTable_Split.Appearance.Options.UseFont = true;
			this.mnuTable_Split.Caption = "Trennen";
			this.mnuTable_Split.Id = 83;
			this.mnuTable_Split.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Split_Above),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Split_Below)});
			this.mnuTable_Split.Name = "mnuTable_Split";
            // 
            // mnuTable_Split_Above
            // 
			this.mnuTable_Split_Above.Appearance.Options.UseFont = true;
			this.mnuTable_Split_Above.Caption = "Oberhalb";
			this.mnuTable_Split_Above.Id = 94;
			this.mnuTable_Split_Above.Name = "mnuTable_Split_Above";
			this.mnuTable_Split_Above.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Split_Above_Click);
            // 
            // mnuTable_Split_Below
            // 
			this.mnuTable_Split_Below.Appearance.Options.UseFont = true;
			this.mnuTable_Split_Below.Caption = "Unterhalb";
			this.mnuTable_Split_Below.Id = 95;
			this.mnuTable_Split_Below.Name = "mnuTable_Split_Below";
			this.mnuTable_Split_Below.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Split_Below_Click);
            // 
            // mnuTable_Select
            // 
			this.mnuTable_Select.Appearance.Options.UseFont = true;
			this.mnuTable_Select.Caption = "Auswählen";
			this.mnuTable_Select.Id = 84;
			this.mnuTable_Select.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Select_Table),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Select_Row),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Select_Cell)});
			this.mnuTable_Select.Name = "mnuTable_Select";
            // 
            // mnuTable_Select_Table
            // 
			this.mnuTable_Select_Table.Appearance.Options.UseFont = true;
			this.mnuTable_Select_Table.Caption = "Tabelle";
			this.mnuTable_Select_Table.Id = 96;
			this.mnuTable_Select_Table.Name = "mnuTable_Select_Table";
			this.mnuTable_Select_Table.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Select_Table_Click);
            // 
            // mnuTable_Select_Row
            // 
			this.mnuTable_Select_Row.Appearance.Options.UseFont = true;
			this.mnuTable_Select_Row.Caption = "Zeile";
			this.mnuTable_Select_Row.Id = 97;
			this.mnuTable_Select_Row.Name = "mnuTable_Select_Row";
			this.mnuTable_Select_Row.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Select_Row_Click);
            // 
            // mnuTable_Select_Cell
            // 
			this.mnuTable_Select_Cell.Appearance.Options.UseFont = true;
			this.mnuTable_Select_Cell.Caption = "Zelle";
			this.mnuTable_Select_Cell.Id = 98;
			this.mnuTable_Select_Cell.Name = "mnuTable_Select_Cell";
			this.mnuTable_Select_Cell.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Select_Cell_Click);
            // 
            // mnuTable_Properties
            // 
			this.mnuTable_Properties.Appearance.Options.UseFont = true;
			this.mnuTable_Properties.Caption = "Eigenschaften";
			this.mnuTable_Properties.Id = 85;
			this.mnuTable_Properties.Name = "mnuTable_Properties";
			this.mnuTable_Properties.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Properties_Click);
            // 
            // mnuOptions
            // 
			this.mnuOptions.Appearance.Options.UseFont = true;
			this.mnuOptions.Caption = "Einstellungen";
			this.mnuOptions.Id = 51;
			this.mnuOptions.Name = "mnuOptions";
			this.mnuOptions.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.btnActivity);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.btnCancel);
            this.panelControl1.Controls.Add(this.btnPrint);
            this.panelControl1.Controls.Add(this.btnEdit);
            this.panelControl1.Controls.Add(this.btnAppointment);
            this.panelControl1.Controls.Add(this.btnSearch);
            this.panelControl1.Controls.Add(this.btnDelete);
            this.panelControl1.Controls.Add(this.btnNew);
            this.panelControl1.Controls.Add(this.txtControlID);
            this.panelControl1.Controls.Add(this.btnPrevious);
            this.panelControl1.Controls.Add(this.btnNext);
            this.panelControl1.Controls.Add(this.txtSuchfeld);
            this.panelControl1.Controls.Add(this.btnCheck);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 428);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(626, 51);
			this.panelControl1.TabIndex = 1;
            // 
            // btnActivity
            // 
            this.btnActivity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnActivity.Location = new System.Drawing.Point(444, 5);
            this.btnActivity.Name = "btnActivity";
            this.btnActivity.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem53.Text = "Aktivität";
            superToolTip36.Items.Add(toolTipTitleItem53);
            this.btnActivity.SuperTip = superToolTip36;
            this.btnActivity.TabIndex = 882;
            this.btnActivity.Click += new System.EventHandler(this.btnActivity_Click);
            // 
            // frmLetters
            // 
            this.ClientSize = new System.Drawing.Size(626, 479);
            this.Controls.Add(this.SDTextControl1);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
			this.KeyPreview = true;
			this.Name = "frmLetters";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Tag = "LoadDevExSpellChecker=False";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmLetters_Closing);
			this.Load += new System.EventHandler(this.frmLetters_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmLetters_HelpRequested);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmLetters_KeyDown);
			this.cmnuPosition.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtControlID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Escape cancels editing while the record is updateable and otherwise closes the form.
		/// Return on a data field opens that field's dialog. Any other key goes to the
		/// application's window key handler.
		/// </summary>
		private void frmLetters_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode == System.Windows.Forms.Keys.Escape)
				{
					e.Handled = true;
					if (((ZallaFen.TableHandler)this.mclsDocs).IsUpdateable)
					{
						this.CancelEdit();
					}
					else
					{
						this.Close();
					}

					return;
				}
				else if (e.KeyCode == System.Windows.Forms.Keys.Return)
				{
                    if (this.SDTextControl1.FieldIDAtCursorPos > 0)
					{
                        e.Handled = true;
						this.SDTextControl1_TextField_DoubleClick(sender, e);
					}
					return;
				}
				
				if (!e.Handled)
				{
					AppRoutines.WindowHandler(e, this.mclsAppSettings);
				}
			}
			catch {}
		}
		
		/// <summary>
		/// Completes setup after the controls exist. The bar manager is initialised before the four
		/// toolbars are added, and their order sets the Bars indexes used elsewhere. Editor events
		/// and the formatting printer are wired. The shared text-block and assistant menus are
		/// attached to the context menu. The form then starts cleared in browse state, and it
		/// closes again if the letter licence check fails.
		/// </summary>
		private void frmLetters_Load(object sender, System.EventArgs e)
		{
			try
			{
                this.barManager1.ForceInitialize();
                this.AddBar("Standard");
                this.AddBar("Tabelle");
                this.AddBar("Einfügen");
                this.AddBar("Format");
                this.SDTextControl1.Dock = System.Windows.Forms.DockStyle.Fill;
                this.SDTextControl1.TextControl.InputPositionChanged += (this.SDTextControl1_InputPositionChanged);
                this.SDTextControl1.TextControl.TextContextMenuOpening += (this.TextControl_TextContextMenuOpening);
                this.SDTextControl1.TextControl.DoubleClick += new System.EventHandler(this.TextControl_DoubleClick);
                this.SDTextControl1.FormattingPrinter = this.mclsAppSettings.IniValues.DocsFormatting_UsedFormattingPrinter;
                // colorize Contextmenue and Buttonbar
                AppRoutines.ColorizeSDTextControl(new SkinHelper(mclsAppSettings.OpticalStyle), SDTextControl1);
                // The shared text-block menu lives in AppSettings and is built only when missing
                // or empty, then added to this form's context menu.
                if (this.mclsAppSettings.mContextTextblocksMainItem2 == null || this.mclsAppSettings.mContextTextblocksMainItem2.DropDownItems.Count == 0)
                {
                    this.mclsAppSettings.BuildTextContextMenue(this.cmnuPosition, true);
                }
                this.cmnuPosition.Items.Add(this.mclsAppSettings.mContextTextblocksMainItem2);
                if (this.mclsAppSettings.IsOpenAIModulInstalled)
                {
                    if (this.mclsAppSettings.mContextOpenAIMainItem2 == null || this.mclsAppSettings.mContextOpenAIMainItem2.DropDownItems.Count == 0)
                    {
                        this.mclsAppSettings.BuildAIContextMenue(this.cmnuPosition, true);
                    }
                    this.cmnuPosition.Items.Add(this.mclsAppSettings.mContextOpenAIMainItem2);
                }
                //change fontsize and Font-Name
                if (GlobalSettings.WinFormsDefaultFontName != "Tahoma" || GlobalSettings.WinFormsDefaultFontSize != 8.25f)
                {
                    // Fonts are changed only when the global default differs from Tahoma at 8.25.
                    ZallaFen.ScreenHandler.AssignFontToContextMenuStrip(this.cmnuPosition, GlobalSettings.WinFormsDefaultFontName, GlobalSettings.WinFormsDefaultFontSize);
                    SDTextControl1.SetControlFont(ZallaFen.GlobalSettings.WinFormsDefaultFontName);
                }
                FormClear();
                SetSpellChecker(true);
                this.SwitchEditMode(false);
                
                this.mclsAppSettings.IndivAfterOpen(this, true);

                if (this.mclsAppSettings.DemoLicenceHandler("Briefe") == false)
                {
                    this.Close();
                }
            }
            catch (Exception exc)
            {
                this.mclsAppSettings.ExHandler.ShowException(exc);
            }
        }
		/// <summary>
		/// A double click opens the field dialog only when the cursor is on a data field.
		/// </summary>
		private void TextControl_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				if (SDTextControl1.CursorPosIsDataField)
				{
					SDTextControl1_TextField_DoubleClick(this, e);
				}
			}
			catch (Exception exc)
			{
				this.mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

        /// <summary>
        /// Turns on spell checking, language detection and hyphenation and attaches the shared
        /// checker when the ini value allows it. After a first exception the setup is tried once
        /// more. A second failure is only logged.
        /// </summary>
        private void SetSpellChecker(bool bFirstTry)
        {
            try
            {
                //initializes spellchecker
                if (this.mclsAppSettings.IniValues.Program_UseSpellChecking)
                {
                    this.SDTextControl1.TextControl.IsSpellCheckingEnabled = true;
                    this.SDTextControl1.TextControl.IsLanguageDetectionEnabled = true;
                    this.SDTextControl1.TextControl.IsHyphenationEnabled = true;
                    this.SDTextControl1.TextControl.SpellChecker = this.mclsAppSettings.SDTXSpellChecker;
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
                    this.mclsAppSettings.ExHandler.WriteException(exc);
                }
            }
        }

		/// <summary>
		/// The spell checker's own menu is left in place. Any other text context menu is replaced
		/// by cmnuPosition, whose text-block and assistant entries work only while the row is in an
		/// edit mode.
		/// </summary>
		private void TextControl_TextContextMenuOpening(object sender, TXTextControl.TextContextMenuEventArgs e)
		{
			try
			{
                bool bTextControlMenu = true;
                if (this.mclsAppSettings.IniValues.Program_UseSpellChecking && AppRoutines.IsSpellCheckContextMenu(e.TextContextMenu))
                {
                    bTextControlMenu = false;
                }
                if (bTextControlMenu)
                {
                    // Display Custom Menu. Exchange Parameter e.TextContextMenu
                    e.TextContextMenu = this.cmnuPosition;
                    var tsUserShortcuts = this.cmnuPosition.Items["Textblocks"];
                    if (tsUserShortcuts != null)
                    {
                        tsUserShortcuts.Enabled = ((ZallaFen.TableHandler)this.mclsDocs).EditMode != ZallaFen.TableHandler.enuEditModes.emNone;
                    }
                    tsUserShortcuts = this.cmnuPosition.Items["OpenAIAssistent"];
                    if (tsUserShortcuts != null)
                    {
                        tsUserShortcuts.Enabled = ((ZallaFen.TableHandler)this.mclsDocs).EditMode != ZallaFen.TableHandler.enuEditModes.emNone;
                    }
                    this.mclsAppSettings.SetMenuSource(this.SDTextControl1);
                }
			}
			catch (Exception exc)
			{
				this.mclsAppSettings.ExHandler.WriteException(exc);
			}
		}
        /// <summary>
        /// Handles text-block and assistant menu items. It acts only on a visible editor with a
        /// selection, outside data fields and outside the detail table rows and cells checked
        /// (default, 2000 and 3000). Assistant items send the selected text with a prompt and
        /// replace the selection with a non-empty reply. Text-block items insert the Lettering
        /// value from their DataRow.
        /// </summary>
        private void ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (sender.GetType().Name == "ToolStripMenuItem")
                {
                    ToolStripMenuItem sender1 = sender as System.Windows.Forms.ToolStripMenuItem;

                    if (!this.SDTextControl1.Visible || SDTextControl1 == null)
                    {
                        return;
                    }
                    if (SDTextControl1.TextControl.Selection != null)
                    {
                        if (!SDTextControl1.CursorPosIsDataField && !SDTextControl1.CursorPosIsDetailTableFieldRow() && !SDTextControl1.CursorPosIsDetailTableFieldRow(2000) && !SDTextControl1.CursorPosIsDetailTableFieldRow(3000) &&
                            !SDTextControl1.CursorPosIsDetailCell() && !SDTextControl1.CursorPosIsDetailCell(2000) && !SDTextControl1.CursorPosIsDetailCell(3000))
                        {
                            if (this.SDTextControl1.TextControl.Selection.Text != null)
                            {
                                if (sender1.Name.StartsWith("OpenAI"))
                                {
                                    // The mode is the second '_'-separated part of the item name
                                    // in lower case: "OpenAI_Shorten" gives "shorten".
                                    string sOpenAIMode = sender1.Name.Split('_')[1].ToLower();
                                    string sMessage = this.SDTextControl1.TextControl.Selection.Text;
                                    // A selection that covers the whole text is refused.
                                    if (this.SDTextControl1.TextControl.Selection.Text == this.SDTextControl1.TextControl.Text)
                                    {
                                        this.mclsAppSettings.DisplayMessage("Bitte wählen Sie Text aus, der verändert werden soll !");
                                        return;
                                    }
                                    if (!string.IsNullOrEmpty(sMessage))
                                    {
                                        string sPrompt = OpenAIHelpers.Prompts[sOpenAIMode] + sMessage.Trim();
                                        string sResponse = this.mclsAppSettings.GetOpenAICompletitionTask(sPrompt);
                                        if (!string.IsNullOrEmpty(sResponse))
                                        {
                                            this.SDTextControl1.TextControl.Selection.Text = sResponse;
                                        }
                                    }
                                }
                                else
                                {
                                    if (sender1.Tag != null)
                                    {
                                        // The item's Tag holds a DataRow whose Details column is a
                                        // parameter string.
                                        ZallaFen.ParamString clsP = new ZallaFen.ParamString(((DataRow)sender1.Tag)["Details"].ToString());
                                        SDTextControl1.TextControl.Selection.Text = clsP.GetValue("Lettering").ToString();
                                    }
                                }
                            }
                        }
                        else
                        {
                            this.mclsAppSettings.DisplayMessage("Textbausteine können nicht in der Positionstabelle oder auf einem Datenfeld platziert werden!");
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                this.mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

		/// <summary>
		/// Closing is cancelled when CancelEdit returns false, for example when the user cancels
		/// the save prompt.
		/// </summary>
		private void frmLetters_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
            e.Cancel = (!this.CancelEdit());
		}

        private void frmLetters_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            AppRoutines.DisplayHelp(this, "briefe.htm");

            // Dieses Ereignis hier setzen, um zu verhindern, dass der Windows-Hilfemechanismus
            // außerdem angezeigt wird
            hlpevent.Handled = true;
        }
        /// <summary>
        /// Enter opens the document search pre-filled with the typed text. A chosen id is loaded
        /// after pending edits are settled. The key is marked handled even if the search is
        /// cancelled.
        /// </summary>
        private void txtSuchfeld_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    // Dokumentsuche anzeigen

                    frmDocsSearching frmX = new frmDocsSearching(this.mclsAppSettings, true);
                    frmX.miParamDocType = this.miIdDocType;
                    frmX.msDefaultValue = this.txtSuchfeld.Text;
                    frmX.Text = this.mclsDocs.DocText(this.miIdDocType);
                    frmX.ShowDialog();
                    string strID = frmX.SelectedID;
                    frmX.Dispose();

                    if (!string.IsNullOrEmpty(strID))
                    {
                        if (CancelEdit() == false)
                        {
                            return;
                        }

                        this.ReadAndDisplayRecord(strID, ZallaFen.ExHandler.enuExHandling.Write);
                        this.SwitchEditMode(false);
                    }
                    e.Handled = true;
                }
            }
            catch (Exception exc)
            {
                this.mclsAppSettings.ExHandler.ShowException(exc);
            }
        }
		
		
		/// <summary>
		/// Only field ids below 1000 open the header data dialog; other ids do nothing.
		/// </summary>
		private void SDTextControl1_TextField_DoubleClick(object sender, System.EventArgs e)
		{
            if (this.SDTextControl1.FieldIDAtCursorPos < 1000)
			{
				this.DatasEdit("");
			}
		}

        /// <summary>
        /// Updates the info line and the toolbar state for the cursor position. On the Einfügen
        /// bar, insert works only off a data field, and delete field and field properties only on
        /// one. On the Standard bar, Cut, Copy and Paste follow CanCopy and CanPaste.
        /// </summary>
        private void SDTextControl1_InputPositionChanged(object sender, System.EventArgs e)
		{
			try
			{
                this.SDTextControl1.DisplayInfo();
                this.barManager1.Bars[3].LinksPersistInfo[0].Item.Enabled = !(this.SDTextControl.CursorPosIsDataField);
                this.barManager1.Bars[3].LinksPersistInfo[1].Item.Enabled = ((this.SDTextControl.CursorPosIsDataField));
                this.barManager1.Bars[3].LinksPersistInfo[2].Item.Enabled = ((this.SDTextControl.CursorPosIsDataField));
                this.barManager1.Bars[1].LinksPersistInfo[6].Item.Enabled = this.SDTextControl.Visible && this.SDTextControl.CanCopy;
                this.barManager1.Bars[1].LinksPersistInfo[7].Item.Enabled = this.SDTextControl.Visible && this.SDTextControl.CanCopy;
                this.barManager1.Bars[1].LinksPersistInfo[8].Item.Enabled = this.SDTextControl.Visible && this.SDTextControl.CanPaste;

			}
			catch (Exception exc)
			{
				this.mclsAppSettings.HandleInternalException(exc);
			}
		}
		
		#region Button-Events
		/// <summary>
		/// Moves to the next document after the number in txtControlID for the AppSettings company.
		/// If there is none, focus goes back to the search box.
		/// </summary>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
            this.mclsDocs.IdCompany = this.mclsAppSettings.IdCompany;
            if (((ZallaFen.TableHandlerDb)this.mclsDocs).MoveNext(ZallaFen.DataHandler.CSqlNum(this.txtControlID.Text), ZallaFen.ExHandler.enuExHandling.ShowMessage))
			{
                this.RecordDisplay();
                this.SwitchEditMode(false);
			}
			else
			{
				this.txtSuchfeld.Focus();
			}
		}

		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			RecordSearch();
		}

		/// <summary>
		/// Moves to the previous document and works like btnNext_Click.
		/// </summary>
		private void btnPrevious_Click(object sender, System.EventArgs e)
		{
			this.mclsDocs.IdCompany = this.mclsAppSettings.IdCompany;
            if (((ZallaFen.TableHandlerDb)this.mclsDocs).MovePrevious(ZallaFen.DataHandler.CSqlNum(this.txtControlID.Text), ZallaFen.ExHandler.enuExHandling.ShowMessage))
			{
                this.RecordDisplay();
                this.SwitchEditMode(false);
			}
			else
			{
				this.txtSuchfeld.Focus();
			}
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			this.RecordDelete();
		}

		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			this.RecordEdit();
		}

		private void btnNew_Click(object sender, System.EventArgs e)
		{
			this.RecordAdd("");
		}

        private void btnCancel_Click(object sender, System.EventArgs e)
	    {
            this.CancelEdit();
	    }

        /// <summary>
        /// Saves, and if the save succeeds leaves edit state; with the change marks already
        /// cleared, CancelEdit does not ask again.
        /// </summary>
        private void btnCheck_Click(object sender, System.EventArgs e)
	    {
            if (this.RecordUpdate(ZallaFen.ExHandler.enuExHandling.ShowMessage))
            {
                this.CancelEdit();
            }
	    }

		private void btnAppointment_Click(object sender, System.EventArgs e)
		{
			AppointmentEdit();
		}

		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			RecordPrint(false);
		}

		private void cmnuDatas_Click(object sender, System.EventArgs e)
		{
			DatasEdit("");
		}

		private void cmnuCharacter_Click(object sender, System.EventArgs e)
		{
			SDTextControl1.TextControl.FontDialog();
		}
        /// <summary>
        /// Applies the chosen colour to the background of the selected text; cancelling the dialog
        /// changes nothing.
        /// </summary>
        private void mnuFormat_Background_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ColorDialog dlgColour = new ColorDialog();
            if (dlgColour.ShowDialog() != DialogResult.Cancel)
            {
                SDTextControl1.TextControl.Selection.TextBackColor = dlgColour.Color;
            }
            dlgColour.Dispose();
        }

        private void mnuDoc_ReloadTemplate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ReloadTemplateAndEditRecord(ZallaFen.ExHandler.enuExHandling.ShowMessage);
        }
		private void mnuEdit_Activity_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.ActivityEdit();
		}
		private void btnActivity_Click(object sender, System.EventArgs e)
		{
			this.ActivityEdit();
		}
        private void mnuDoc_PrintCircular_Click(object sender, System.EventArgs e)
		{
			this.RecordPrintCircular();
		}

		/// <summary>
		/// Actions on an existing document work only while a record is loaded, and reloading the
		/// template works only while it is updateable.
		/// </summary>
		private void mnuDoc_Popup(object sender, System.EventArgs e)
		{
			try
			{
				this.mnuDoc_Convert.Enabled = !((ZallaFen.TableHandler)this.mclsDocs).IsNothing;
				this.mnuDoc_Copy.Enabled = !((ZallaFen.TableHandler)this.mclsDocs).IsNothing;
				this.mnuDoc_Delete.Enabled = !((ZallaFen.TableHandler)this.mclsDocs).IsNothing;
				this.mnuDoc_Export.Enabled = !((ZallaFen.TableHandler)this.mclsDocs).IsNothing;
				this.mnuDoc_Preview.Enabled = !((ZallaFen.TableHandler)this.mclsDocs).IsNothing;
				this.mnuDoc_Print.Enabled = !((ZallaFen.TableHandler)this.mclsDocs).IsNothing;
				this.mnuDoc_BookOut.Enabled = !((ZallaFen.TableHandler)this.mclsDocs).IsNothing;
				this.mnuDoc_PrintCircular.Enabled = !((ZallaFen.TableHandler)this.mclsDocs).IsNothing;
                this.mnuDoc_ReloadTemplate.Enabled = ((ZallaFen.TableHandler)this.mclsDocs).IsUpdateable;
			}
			catch {}
		}
        private void mnuDoc_MailAsPdf_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            RecordSendMailAsPdf();
        }

        /// <summary>
        /// The Edit entry works only for a loaded record in browse state. Cut and Copy need a
        /// selection and a cursor outside a data field, and Paste needs clipboard content.
        /// </summary>
        private void cmnuPosition_Popup(object sender, System.EventArgs e)
		{

			try
			{
				this.cmnuPosition_Character.Enabled = ((ZallaFen.TableHandler)this.mclsDocs).IsUpdateable;
                this.cmnuPosition_Edit.Enabled = !((ZallaFen.TableHandler)this.mclsDocs).IsNothing && ((ZallaFen.TableHandler)this.mclsDocs).IsUpdateable == false;
                this.cmnuPosition_Cut.Enabled = !((ZallaFen.TableHandler)this.mclsDocs).IsNothing && this.SDTextControl.TextControl.CanCopy && this.SDTextControl1.CursorPosIsDataField == false;
				this.cmnuPosition_Copy.Enabled = this.cmnuPosition_Cut.Enabled;
				this.cmnuPosition_Paste.Enabled = !((ZallaFen.TableHandler)this.mclsDocs).IsNothing && this.SDTextControl.TextControl.CanPaste;
			}
            catch { }
		}
		
		private void mnuDoc_New_Click(object sender, System.EventArgs e)
		{
			this.RecordAdd("");
		}

		private void mnuDoc_Search_Click(object sender, System.EventArgs e)
		{
			RecordSearch();
		}

		private void mnuDoc_Edit_Click(object sender, System.EventArgs e)
		{
			RecordEdit();
		}

		private void mnuDoc_Copy_Click(object sender, System.EventArgs e)
		{
			RecordCopy();
		}

		private void mnuDoc_Delete_Click(object sender, System.EventArgs e)
		{
			RecordDelete();
		}

		private void mnuDoc_BookOut_Click(object sender, System.EventArgs e)
		{
			this.RecordBookOut();
		}

		private void mnuDoc_PageSetup_Click(object sender, System.EventArgs e)
		{
            this.SDTextControl1.DlgPageSetup();
		}

        private void mnuDoc_Preview_Click(object sender, System.EventArgs e)
		{
			RecordPrint(true);
		}

        private void mnuDoc_Print_Click(object sender, System.EventArgs e)
        {
            RecordPrint(false);
        }
        private void mnuDoc_Save_Click(object sender, System.EventArgs e)
        {
            this.RecordUpdate(ZallaFen.ExHandler.enuExHandling.ShowMessage);
        }
        private void mnuDoc_Close_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void mnuDoc_Export_Click(object sender, System.EventArgs e)
		{
			DocumentExport();
		}

		private void mnuView_Popup(object sender, System.EventArgs e)
		{
			try
			{
                // The menu check mark shows whether a header or footer is active.
                this.mnuView_HeadersAndFooters.Checked = (this.SDTextControl1.ActiveHeaderFooter != null);
			}
			catch {}
		}
		
		private void mnuView_HeadersAndFooters_Click(object sender, System.EventArgs e)
		{
			try
			{

                if (this.SDTextControl1.ActiveHeaderFooter == null)
				{
                    this.SDTextControl1.HeadersAndFootersActivate();
				}
				else
				{
                    this.SDTextControl1.ActiveHeaderFooter.Deactivate();
				}
			}
			catch {}
		}

		/// <summary>
		/// Only an exact zoom match is checked; any other zoom factor leaves all six entries
		/// unchecked.
		/// </summary>
		private void mnuView_Zoom_Popup(object sender, System.EventArgs e)
		{
            this.mnuView_Zoom_25.Checked = this.SDTextControl1.TextControl.ZoomFactor == 25;
            this.mnuView_Zoom_50.Checked = this.SDTextControl1.TextControl.ZoomFactor == 50;
            this.mnuView_Zoom_75.Checked = this.SDTextControl1.TextControl.ZoomFactor == 75;
            this.mnuView_Zoom_100.Checked = this.SDTextControl1.TextControl.ZoomFactor == 100;
            this.mnuView_Zoom_150.Checked = this.SDTextControl1.TextControl.ZoomFactor == 150;
            this.mnuView_Zoom_200.Checked = this.SDTextControl1.TextControl.ZoomFactor == 200;
		}
		
		private void mnuView_Zoom_25_Click(object sender, System.EventArgs e)
		{
            this.SDTextControl1.TextControl.ZoomFactor = 25;
		}

		private void mnuView_Zoom_50_Click(object sender, System.EventArgs e)
		{
            this.SDTextControl1.TextControl.ZoomFactor = 50;
		}

		private void mnuView_Zoom_75_Click(object sender, System.EventArgs e)
		{
            this.SDTextControl1.TextControl.ZoomFactor = 75;
		}

		private void mnuView_Zoom_100_Click(object sender, System.EventArgs e)
		{
            this.SDTextControl1.TextControl.ZoomFactor = 100;
		}

		private void mnuView_Zoom_150_Click(object sender, System.EventArgs e)
		{
            this.SDTextControl1.TextControl.ZoomFactor = 150;
		}

		private void mnuView_Zoom_200_Click(object sender, System.EventArgs e)
		{
            this.SDTextControl1.TextControl.ZoomFactor = 200;
		}

		/// <summary>
		/// Sets the Edit menu state for the loaded record and the cursor position. The header and
		/// footer marks show which part is active.
		/// </summary>
		private void mnuEdit_Popup(object sender, System.EventArgs e)
		{
			try
			{
				this.mnuEdit_DocDatas.Enabled = !((ZallaFen.TableHandler)this.mclsDocs).IsNothing;
				this.mnuEdit_Appointment.Enabled = !((ZallaFen.TableHandler)this.mclsDocs).IsNothing;
                this.mnuEdit_DataFieldDelete.Enabled = !((ZallaFen.TableHandler)this.mclsDocs).IsNothing && this.SDTextControl1.CursorPosIsDataField;
                this.mnuEdit_Cut.Enabled = !((ZallaFen.TableHandler)this.mclsDocs).IsNothing && this.SDTextControl.TextControl.CanCopy && this.SDTextControl1.CursorPosIsDataField == false;
				this.mnuEdit_Copy.Enabled = this.mnuEdit_Cut.Enabled;
				this.mnuEdit_Paste.Enabled = !((ZallaFen.TableHandler)this.mclsDocs).IsNothing && this.SDTextControl.TextControl.CanPaste;
				this.mnuEdit_Headers.Enabled = !((ZallaFen.TableHandler)this.mclsDocs).IsNothing;
				this.mnuEdit_Footers.Enabled = this.mnuEdit_Headers.Enabled;
                if (this.SDTextControl1.ActiveHeaderFooter == null)
				{
					this.mnuEdit_Footers.Checked = false;
					this.mnuEdit_Headers.Checked = false;
				}
				else
				{
                    this.mnuEdit_Footers.Checked = this.SDTextControl1.ActiveHeaderFooter.Type == TXTextControl.HeaderFooterType.Footer;
                    this.mnuEdit_Headers.Checked = this.SDTextControl1.ActiveHeaderFooter.Type == TXTextControl.HeaderFooterType.Header;
				}
			}
			catch {}
		}

		private void mnuEdit_DocDatas_Click(object sender, System.EventArgs e)
		{
			this.DatasEdit("");
		}
		
		private void mnuEdit_Appointment_Click(object sender, System.EventArgs e)
		{
			AppointmentEdit();
		}

		private void mnuEdit_Undo_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.SDTextControl.TextControl.Undo();
			}
			catch (Exception exc)
			{
				this.mclsAppSettings.ExHandler.ShowException(exc);
			}
		}
		
		private void mnuEdit_Redo_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.SDTextControl.TextControl.Redo();
			}
			catch (Exception exc)
			{
				this.mclsAppSettings.ExHandler.ShowException(exc);
			}
		}
		
		private void mnuEdit_Cut_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.SDTextControl.TextControl.Cut();
			}
			catch (Exception exc)
			{
				this.mclsAppSettings.ExHandler.ShowException(exc);
			}
		}
		
		private void mnuEdit_Copy_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.SDTextControl.TextControl.Copy();
			}
			catch (Exception exc)
			{
				this.mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		private void mnuEdit_Paste_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.SDTextControl.TextControl.Paste();
			}
			catch (Exception exc)
			{
				this.mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		private void mnuEdit_DataFieldDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
                this.SDTextControl1.FieldRemove();
			}
			catch (Exception exc)
			{
				this.mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		/// <summary>
		/// Activates headers and footers if none is active, and switches over if a footer is
		/// active. If a header is already active, nothing changes.
		/// </summary>
		private void mnuEdit_Headers_Click(object sender, System.EventArgs e)
		{
			try
			{
                if (this.SDTextControl1.ActiveHeaderFooter == null)
				{
                    this.SDTextControl1.HeadersAndFootersActivate();
				}
                else if (this.SDTextControl1.ActiveHeaderFooter.Type == TXTextControl.HeaderFooterType.Footer)
				{

                    this.SDTextControl1.HeadersAndFootersToggle();
				}
			}
			catch (Exception exc)
			{
				this.mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		/// <summary>
		/// Activates headers and footers if needed, then switches over when a header is active, so
		/// that a footer ends up active.
		/// </summary>
		private void mnuEdit_Footers_Click(object sender, System.EventArgs e)
		{
			try
			{
                if (this.SDTextControl1.ActiveHeaderFooter == null)
				{
                    this.SDTextControl1.HeadersAndFootersActivate();
				}
                if (this.SDTextControl1.ActiveHeaderFooter.Type == TXTextControl.HeaderFooterType.Header)
				{

                    this.SDTextControl1.HeadersAndFootersToggle();
				}
			}
			catch (Exception exc)
			{
				this.mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		private void mnuInsert_Popup(object sender, System.EventArgs e)
		{
		}

		private void mnuInsert_DataField_Click(object sender, System.EventArgs e)
		{
			FieldInsert(true, false);
		}

        /// <summary>
        /// Inserts a form feed (page break) at the cursor.
        /// </summary>
        private void mnuInsert_PageBreak_Click(object sender, System.EventArgs e)
        {
            SDTextControl1.InsertFormFeed();
        }
        private void mnuInsert_ImageRef_Click(object sender, System.EventArgs e)
		{
			InsertImage(true);
		}
		
		private void mnuInsert_Image_Click(object sender, System.EventArgs e)
		{
			InsertImage(false);
		}

        /// <summary>
        /// Adds a resizable image at the default position (-1). It is stored either as a file
        /// reference or as embedded data, and the document is marked as modified.
        /// </summary>
        private void InsertImage(bool byRef)
        {
            try
            {
                TXTextControl.Image IMG = new TXTextControl.Image();

                IMG.Sizeable = true;
                if (byRef)
                {
                    IMG.SaveMode = TXTextControl.ImageSaveMode.SaveAsFileReference;
                }
                else
                {
                    IMG.SaveMode = TXTextControl.ImageSaveMode.SaveAsData;
                }
                this.SDTextControl1.TextControl.Images.Add(IMG, -1);
                this.SDTextControl1.IsModified = true;
            }
            catch (Exception exc)
            {
                this.mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

		private void mnuFormat_Character_Click(object sender, System.EventArgs e)
		{
			this.SDTextControl.TextControl.FontDialog();
		}

		private void mnuFormat_HeadersAndFooters_Click(object sender, System.EventArgs e)
		{
            this.SDTextControl1.DlgHeaderSettings();
		}
        /// <summary>
        /// Each table entry calls one SDTextControl1 table method; the table menu only works while
        /// editing.
        /// </summary>
        private void mnuTable_Insert_Table_Click(object sender, System.EventArgs e)
		{
            this.SDTextControl1.DlgInsertTable();
		}

		private void mnuTable_Insert_ColToTheLeft_Click(object sender, System.EventArgs e)
		{
            this.SDTextControl1.TableColAddToTheLeft();
		}

		private void mnuTable_insert_ColToTheRight_Click(object sender, System.EventArgs e)
		{
            this.SDTextControl1.TableColAddToTheRight();
		}

		private void mnuTable_Insert_RowAbove_Click(object sender, System.EventArgs e)
		{
            this.SDTextControl1.TableRowAddAbove();
		}

		private void mnuTable_Insert_RowBelow_Click(object sender, System.EventArgs e)
		{
            this.SDTextControl1.TableRowAddBelow();
		}

		private void mnuTable_Delete_Popup(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Deleting the table is the only table action here that reports exceptions to the user.
		/// </summary>
		private void mnuTable_Delete_Table_Click(object sender, System.EventArgs e)
		{
			try
			{
                this.SDTextControl1.TableDelete();
			}
			catch (Exception exc)
			{
				this.mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		private void mnuTable_Delete_Column_Click(object sender, System.EventArgs e)
		{
            this.SDTextControl1.TableDeleteCol();
		}

		private void mnuTable_Delete_Rows_Click(object sender, System.EventArgs e)
		{
            this.SDTextControl1.TableDeleteRows();
		}

		private void mnuTable_Split_Above_Click(object sender, System.EventArgs e)
		{
            this.SDTextControl1.TableSplitAbove();
		}

		private void mnuTable_Split_Below_Click(object sender, System.EventArgs e)
		{
            this.SDTextControl1.TableSplitBelow();
		}

		private void mnuTable_Select_Popup(object sender, System.EventArgs e)
		{
		}

		private void mnuTable_Select_Table_Click(object sender, System.EventArgs e)
		{
            this.SDTextControl1.TableSelect();
		}

		private void mnuTable_Properties_Click(object sender, System.EventArgs e)
		{
            this.SDTextControl1.TableFormatDialog();
		}

		private void mnuTable_Select_Row_Click(object sender, System.EventArgs e)
		{
            this.SDTextControl1.TableSelectRow();
		}

		private void mnuTable_Select_Cell_Click(object sender, System.EventArgs e)
		{
            this.SDTextControl1.TableSelectCell();
		}
		#endregion

        
    }
}
