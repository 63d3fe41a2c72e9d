/*
 * Shows a read-only sales summary for one address in six grids: appointments, activity history,
 * open offers, open orders, unpaid vouchers and payment history, with contact data above them. On
 * load the form creates its record helpers, loads every table into form fields through FillTables,
 * defines the grid columns in SetupGrid and then binds the tables to the grids in RecordDisplay.
 * SetupGrid has to run after FillTables because it reads a column type of the loaded payments
 * table. Edits happen in modal child dialogs; when a dialog reports mbRecordUpdated, the form
 * reloads only the tables that dialog can change and rebinds the matching grids. The radio groups
 * only re-filter the tables already held in memory, and OpenAIString turns the loaded data and
 * label texts into one summary line.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using AlneZo;
using SDImages;
using ZallaFen;
using ZallaFen.Controls.IO;
using ZenlaVik.Tables;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace ZenlaVik
{
	public class frmAdressSalesInfo : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Settings object supplied by the caller. It provides the connection, ini values, user id,
		/// image lists and exception handler used everywhere in this form, and Dispose passes the
		/// form back to it.
		/// </summary>
		private AppSettings mclsAppSettings;

		/// <summary>
		/// The address this form describes. The constructor sets it, checkEdit_Click reloads it
		/// from the IdAdress of the focused payment row, and btnShowDirectory_MouseDown edits it in
		/// place.
		/// </summary>
		private Adress mclsAdress;

		/// <summary>
		/// This helper and the next three (appointments, documents, vouchers) are created in
		/// frmSalesInfo_Load from the settings connection. Actions read the row they need into them
		/// before editing, so each one holds whichever record was read last.
		/// </summary>
		private Adress_History mclsHistory;

		private Appointments mclsAppointments;

		private DocsMerchandise mclsDocs;

		private Vouchers mclsVouchers;

		/// <summary>
		/// Open offers and orders of the address, with the Sum, SumNet and ExpectedValue columns
		/// that FillTables adds and computes. FillGridOffers and FillGridOrders both take their
		/// rows from this one table.
		/// </summary>
		private DataTable mdtDocs;

		/// <summary>
		/// Complete history of the address, sorted by report date. The grid only ever receives a
		/// selected copy, so switching the radio group needs no database call.
		/// </summary>
		private DataTable mdtHistory;

		/// <summary>
		/// Every appointment of the address that FillTables loads. FillGridAppointments binds a
		/// copy of it, either complete or limited to open appointments.
		/// </summary>
		private DataTable mdtAppointments;

		/// <summary>
		/// Unpaid vouchers of the address from the payments query. Besides filling the grid, its
		/// ShowPayment column type decides the check box values in GenerateItem.
		/// </summary>
		private DataTable mdtPayments;

		/// <summary>
		/// Rows returned by Vouchers.GetPaymentEthicsTable. FillTables turns them into the averages
		/// shown in the payment labels.
		/// </summary>
		private DataTable mdtPaymentEthics;

		private DevExpress.XtraEditors.SimpleButton btnCheck;

		private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtCompanyAdress;

		private Label label1;

		private DevExpress.XtraGrid.GridControl grdHistory;

		private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridViewHistory;

		/// <summary>
		/// Both radio groups start at value 1, which limits their grid to open entries. Value 0
		/// shows every row.
		/// </summary>
		private DevExpress.XtraEditors.RadioGroup radioGroupHistory;

		private DevExpress.XtraEditors.RadioGroup radioGroupAppointments;

		private DevExpress.XtraGrid.GridControl grdAppointments;

		private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridViewAppointments;

		private Label label2;

		private DevExpress.XtraGrid.GridControl grdOffers;

		private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridViewOffers;

		private DevExpress.XtraGrid.GridControl grdOrders;

		private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridViewOrders;

		private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandAppointments;

		private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandHistory;

		private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandOrders;

		private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandOffers;

		private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandPayments;

		private DevExpress.XtraEditors.SimpleButton btnAdd;

		private DevExpress.XtraEditors.SimpleButton btnAdd1;

		/// <summary>
		/// FillGridOffers and FillGridOrders set these two sum labels. OpenAIString copies their
		/// text into its summary, so any change to their wording also changes that output.
		/// </summary>
		private Label lblOffersSum;

		private Label lblOrdersSum;

		private Label lblHistoryCount;

		private Label lblAppointmentCount;

		private ZallaFen.Controls.IO.SDTextBox ptxtPhone;

		private ZallaFen.Controls.IO.SDTextBox ptxtEmail;

		private LinkLabel lnkPhone;

		private LinkLabel lnkSendEmail;

		private LinkLabel lnkHomepage;

		/// <summary>
		/// Attached to grdOffers in frmSalesInfo_Load. Its GetActiveObjectInfo handler builds the
		/// tooltip for probability cells.
		/// </summary>
		private DevExpress.Utils.ToolTipController toolTipController1;

		private Label lblPossibilityOffers;

		private DevExpress.XtraEditors.SimpleButton btnRefresh;

		private Label lblPayments;

		private DevExpress.XtraGrid.GridControl grdPayments;

		private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridViewPayments;

		private DevExpress.XtraEditors.SimpleButton btnContacts;

		private DevExpress.XtraEditors.SimpleButton btnPrint;

		private DevExpress.XtraEditors.SimpleButton btnPrint2;

		private DevExpress.XtraTab.XtraTabControl TabPayments;

		private DevExpress.XtraTab.XtraTabPage TabPageOpenPayments;

		private DevExpress.XtraTab.XtraTabPage TabPagePaymentEthics;

		private DevExpress.XtraGrid.GridControl grdPaymentEthics;

		private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridViewPaymentEthics;

		private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandPaymentEthics;

		private DevExpress.XtraTab.XtraTabControl TabControlOrderOffer;

		private DevExpress.XtraTab.XtraTabPage TabPageOrders;

		private DevExpress.XtraTab.XtraTabPage TabPageOffers;

		/// <summary>
		/// These four labels are filled in FillTables from the payment-ethics statistics, not in
		/// FillGridPaymentEthics. They keep their old text when that table is not reloaded.
		/// </summary>
		private Label lblPaymentDays;

		private Label lblOverdueNotices;

		private Label lblPaymentSum;

		private Label lblPaymentRecords;

		private DevExpress.XtraEditors.SimpleButton btnShowDirectory;

		private DevExpress.XtraEditors.PanelControl ButtonPanel;

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;

		private DevExpress.XtraEditors.PanelControl ActivitiesPanel;

		private DevExpress.XtraEditors.PanelControl AppointmentPanel;

		private DevExpress.XtraEditors.PanelControl AdressPanel;

		private DevExpress.XtraLayout.LayoutControl BaseLayoutControl;

		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;

		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;

		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;

		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;

		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;

		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;

		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;

		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;

		private DevExpress.XtraLayout.SplitterItem splitterItem1;

		private DevExpress.XtraLayout.SplitterItem splitterItem2;

		private DevExpress.XtraLayout.SplitterItem splitterItem3;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Asks ScreenHandler whether any bound control on this form has been changed.
		/// </summary>
		private bool IsModified
		{
			get
			{
				return ScreenHandler.IsModified(this);
			}
		}

		/// <summary>
		/// Builds one German sentence from the loaded state: the address block, open appointments,
		/// open activities, open orders and offers with their sums, open payments and payment
		/// averages. It reads the grids' DataSource tables and label texts, so it only works after
		/// RecordDisplay has bound all grids.
		/// </summary>
		public string OpenAIString
		{
			get
			{
				string result = "aktuelle Adresse: " + ptxtCompanyAdress.Text;
				// Uses the same filter and sort as the "nur offen" view of the appointments grid,
				// so this count matches that view whatever the radio group currently shows.
				DataTable dataTable = SDTableHelper.Select(mdtAppointments, "Begins > '" + DateTime.Now.ToShortDateString() + "'", "Begins DESC");
				result = ((dataTable.Rows.Count <= 0) ? (result + ", keine Termine") : (result + ", " + dataTable.Rows.Count + " offene Termine"));
				// Counts history rows not flagged as completely processed, the same rule the "nur
				// offen" history view uses.
				dataTable = SDTableHelper.Select(mdtHistory, "IsCompletelyProcessed=0", "DateOfReport DESC");
				result = ((dataTable.Rows.Count <= 0) ? (result + ", keine Aktivitäten") : (result + ", " + dataTable.Rows.Count + " offene Aktivitäten"));
				// Orders and offers come from the bound grid tables rather than mdtDocs, because
				// each grid holds only its own document types.
				dataTable = (DataTable)grdOrders.DataSource;
				result = ((dataTable.Rows.Count <= 0) ? (result + ", keine offenen Aufträge") : (result + ", " + dataTable.Rows.Count + " offene Aufträge mit " + lblOrdersSum.Text));
				dataTable = (DataTable)grdOffers.DataSource;
				result = ((dataTable.Rows.Count <= 0) ? (result + ", keine offenen Angebote") : (result + ", " + dataTable.Rows.Count + " offene Angebote mit " + lblOffersSum.Text));
				dataTable = (DataTable)grdPayments.DataSource;
				if (dataTable.Rows.Count > 0)
				{
					result = result + ", " + dataTable.Rows.Count + " offene Zahlungen mit " + lblPayments.Text;
				}
				else
				{
					result += ", keine offenen Zahlungen";
				}
				dataTable = (DataTable)grdPaymentEthics.DataSource;
				// The payment labels look like "Buchungen: 4". Dropping the colon lets them read
				// as running text inside the sentence.
				result = ((dataTable.Rows.Count <= 0) ? (result + ", keine Daten zur Zahlungsmoral") : (result + ", Zahlungsmoral wie folgt: Anzahl " + lblPaymentRecords.Text.Replace(":", "") + ", " + lblOverdueNotices.Text.Replace(":", "") + ", " + lblPaymentDays.Text.Replace(":", "")));
				return result;
			}
		}

		/// <summary>
		/// The settings calls come before and after InitializeComponent: SetFormValues runs before
		/// the controls exist and SetupForm after. The record helpers are not created here; they
		/// are created in frmSalesInfo_Load.
		/// </summary>
		public frmAdressSalesInfo(AppSettings clsX, Adress clsAdress)
		{
			mclsAppSettings = clsX;
			mclsAppSettings.SetFormValues(this);
			InitializeComponent();
			mclsAppSettings.SetupForm(this);
			base.Icon = GraphicsHelper.GetIconFromImage(ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, "0130", true));
			mclsAdress = clsAdress;
		}

		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
			// Draws the form border with the application's default WinForms font name.
			return new XtraFormPainter(this, base.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
		}

		/// <summary>
		/// Hands the form to SetIniFormValues before anything is disposed, while the controls still
		/// exist.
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
		/// Puts a "Eintrag erledigen" item and a separator at the top of the appointments and
		/// history context menus. Both items share ToolstripMenuItem_Click, which tells them apart
		/// by the grid the menu was opened on. This must run after frmSalesInfo_Load has assigned
		/// the menus.
		/// </summary>
		private void ExtendContextMenues()
		{
			ContextMenuStrip contextMenuStrip = grdAppointments.ContextMenuStrip;
			ToolStripMenuItem toolStripMenuItem = mclsAppSettings.GetNewToolStripMenuItem("cmnuProcessEntry", "Eintrag erledigen", contextMenuStrip.Font);
			toolStripMenuItem.Click += ToolstripMenuItem_Click;
			toolStripMenuItem.Image = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 40);
			contextMenuStrip.Items.Insert(0, toolStripMenuItem);
			contextMenuStrip.Items.Insert(1, new ToolStripSeparator());
			contextMenuStrip = grdHistory.ContextMenuStrip;
			toolStripMenuItem = mclsAppSettings.GetNewToolStripMenuItem("cmnuProcessEntry", "Eintrag erledigen", contextMenuStrip.Font);
			toolStripMenuItem.Click += ToolstripMenuItem_Click;
			toolStripMenuItem.Image = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 40);
			contextMenuStrip.Items.Insert(0, toolStripMenuItem);
			contextMenuStrip.Items.Insert(1, new ToolStripSeparator());
		}

		private void RestoreAllSplitter()
		{
		}

		/// <summary>
		/// Marks the focused appointment as processed or the focused activity as completely
		/// processed, writes it back and refreshes that grid. If no row is focused the ID is empty
		/// and nothing happens.
		/// </summary>
		private void ToolstripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				// The clicked item's Owner is the context menu, and its SourceControl is the grid
				// the user right-clicked. The grid's Name selects the branch.
				ContextMenuStrip contextMenuStrip = (ContextMenuStrip)((ToolStripMenuItem)sender).Owner;
				string text = "";
				switch (contextMenuStrip.SourceControl.Name)
				{
				case "grdAppointments":
					text = DataHandler.CString(((DevExpress.XtraGrid.Views.Base.ColumnView)((DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)grdAppointments.Views[0])).GetFocusedRowCellValue("ID"));
					if (!string.IsNullOrEmpty(text))
					{
						mclsAppointments.Read(text);
						mclsAppointments.Edit();
						mclsAppointments.IsProcessed = true;
						mclsAppointments.Update();
						// With docs, payments and ethics switched off, FillTables reloads only
						// appointments and history, which is all this change can affect.
						FillTables(bUseDocs: false, bUsePayments: false, bUsePaymentEthics: false);
						FillGridAppointments();
					}
					break;
				case "grdHistory":
					text = DataHandler.CString(((DevExpress.XtraGrid.Views.Base.ColumnView)((DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)grdHistory.Views[0])).GetFocusedRowCellValue("ID"));
					if (!string.IsNullOrEmpty(text))
					{
						mclsHistory.Read(text);
						mclsHistory.Edit();
						mclsHistory.IsCompletelyProcessed = true;
						mclsHistory.Update();
						FillTables(bUseDocs: false, bUsePayments: false, bUsePaymentEthics: false);
						FillGridHistory();
					}
					break;
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		private bool PrintActivities(bool bPreview)
		{
			// Passes the rows the grid currently shows after its filter, so the printout follows
			// what the user sees.
			return AppRoutines.PrintActivities(mclsAppSettings, SDGridHelper.FilterDataSource(grdHistory), true);
		}

		private bool PrintAppointments(bool bPreview)
		{
			// Prints the appointments left after the grid's filter, in preview or direct mode as
			// requested.
			return AppRoutines.PrintAppointments(mclsAppSettings, SDGridHelper.FilterDataSource(grdAppointments), bPreview);
		}

		/// <summary>
		/// Writes the contact fields from mclsAdress into the text boxes and then binds all six
		/// grids from the tables already in memory. No table is reloaded here, so FillTables must
		/// have run first.
		/// </summary>
		private void RecordDisplay()
		{
			try
			{
				string text = "";
				// Title and CompanyName1 go on the first line, each trimmed and followed by a
				// space.
				if (!string.IsNullOrEmpty(DataHandler.CString(mclsAdress.Title)))
				{
					text = text + DataHandler.CString(mclsAdress.Title).Trim() + " ";
				}
				if (!string.IsNullOrEmpty(DataHandler.CString(mclsAdress.CompanyName1)))
				{
					text = text + DataHandler.CString(mclsAdress.CompanyName1).Trim() + " ";
				}
				if (!string.IsNullOrEmpty(DataHandler.CString(mclsAdress.CompanyName2)))
				{
					// CompanyName2 continues the first line when a title exists and starts a new
					// line otherwise. With title T and names N1 and N2 the result is "T N1 N2";
					// with no title it is "N1 " followed by a new line with "N2".
					text = ((string.IsNullOrEmpty(DataHandler.CString(mclsAdress.Title)) ? (text + Environment.NewLine + DataHandler.CString(mclsAdress.CompanyName2).Trim()) : (text + DataHandler.CString(mclsAdress.CompanyName2).Trim())));
				}
				text += Environment.NewLine;
				if (!string.IsNullOrEmpty(DataHandler.CString(mclsAdress.Street)))
				{
					text = text + DataHandler.CString(mclsAdress.Street).Trim() + Environment.NewLine;
				}
				// With a Zip the line reads "Zip City", even when City is empty. Without a Zip,
				// City stands alone, and with neither no line is written. The country follows with
				// no trailing line break.
				if (!string.IsNullOrEmpty(DataHandler.CString(mclsAdress.Zip)))
				{
					text = text + DataHandler.CString(mclsAdress.Zip).Trim() + " " + DataHandler.CString(mclsAdress.City).Trim() + Environment.NewLine;
				}
				else if (!string.IsNullOrEmpty(DataHandler.CString(mclsAdress.City)))
				{
					text = text + DataHandler.CString(mclsAdress.City).Trim() + Environment.NewLine;
				}
				text += DataHandler.CString(mclsAdress.Country).Trim();
				ptxtCompanyAdress.Text = text;
				// The phone box shows the first number that is not empty, in the order Phone,
				// Phone2, CellPhone. The call link dials whatever this box holds.
				string phone = DataHandler.CString(mclsAdress.Phone);
				if (string.IsNullOrEmpty(phone))
				{
					phone = DataHandler.CString(mclsAdress.Phone2);
				}
				if (string.IsNullOrEmpty(phone))
				{
					phone = DataHandler.CString(mclsAdress.CellPhone);
				}
				ptxtPhone.Text = phone;
				ptxtEmail.Text = DataHandler.CString(mclsAdress.Email);
				FillGridAppointments();
				FillGridHistory();
				FillGridOffers();
				FillGridOrders();
				FillGridPayments();
				FillGridPaymentEthics();
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Opens the appointment dialog in add mode for this address and waits for it to close.
		/// Only when the dialog reports a saved record are appointments and history reloaded and
		/// the appointments grid rebound.
		/// </summary>
		private void AddAppointment()
		{
			try
			{
				bool mbRecordUpdated = false;
				frmAppointment frmAppointment2 = new frmAppointment(mclsAppSettings, mclsAppSettings.UserId);
				frmAppointment2.RecordAdd(mclsAdress.ID.ToString());
				frmAppointment2.ShowDialog();
				mbRecordUpdated = frmAppointment2.mbRecordUpdated;
				frmAppointment2.Dispose();
				if (mbRecordUpdated)
				{
					FillTables(bUseDocs: false, bUsePayments: false, bUsePaymentEthics: false);
					FillGridAppointments();
				}
			}
			catch (Exception e)
			{
				mclsAppSettings.HandleInternalException(e);
			}
		}

		/// <summary>
		/// Dials the given number through Consolidate or Windows TAPI, depending on the ini flag.
		/// The configured leading characters are added in front before DataHandler.CPhoneNumber
		/// formats the number. Nothing happens for an empty address record or an empty number.
		/// </summary>
		private void MakeCall(string sTelephoneNumber)
		{
			try
			{
				if (mclsAdress.IsNothing)
				{
					return;
				}
				if (!string.IsNullOrEmpty(sTelephoneNumber))
				{
					if (mclsAppSettings.IniValues.Email_UseConsolidate)
					{
						Consolidate.MakeCall(DataHandler.CPhoneNumber(mclsAppSettings.IniValues.TelephoneTAPILeadingChars + sTelephoneNumber));
					}
					else
					{
						RoutinesWin32.TAPI.MakeCall(DataHandler.CPhoneNumber(mclsAppSettings.IniValues.TelephoneTAPILeadingChars + sTelephoneNumber));
					}
				}
			}
			catch (Exception e)
			{
				mclsAppSettings.ExHandler.ShowException(e);
			}
		}

		private void SendEmail()
		{
			try
			{
				if (mclsAdress.IsNothing)
				{
					return;
				}
				// The direct path is taken when the chosen mail route has its direct-send flag
				// set. Inside it, Thunderbird wins over Consolidate, and Consolidate wins over
				// Simple MAPI, whichever flag made the condition true.
				if ((mclsAppSettings.IniValues.Email_UseThunderbird && mclsAppSettings.IniValues.Email_ThunderbirdDirectSend) || (mclsAppSettings.IniValues.Email_UseSimpleMapi && mclsAppSettings.IniValues.Email_MapiDirectSend) || (mclsAppSettings.IniValues.Email_UseConsolidate && mclsAppSettings.IniValues.Email_ConsolidateDirectSend))
				{
					if (mclsAppSettings.IniValues.Email_UseThunderbird)
					{
						Thunderbird.SendMail(DataHandler.CString(mclsAdress.Email), "", "", true);
					}
					else if (mclsAppSettings.IniValues.Email_UseConsolidate)
					{
						Consolidate.SendMail(DataHandler.CString(mclsAdress.Email), "", "", true, true);
					}
					else
					{
						AppRoutines.SendMailSimpleMapi(DataHandler.CString(mclsAdress.Email), "", "", true);
					}
					return;
				}
				// Otherwise the form opens the application's e-mail window without blocking. It
				// adds a new document there and fills in address id, salutation and recipient
				// before RecordAdd. Doc.Add must come first so that these values go into the new
				// document.
				frmEMails frmEMails2 = new frmEMails(mclsAppSettings, 95);
				frmEMails2.Show();
				ScreenHandler.BringOpenFormToFront(frmEMails2);
				frmEMails2.Doc.Add();
				frmEMails2.Doc.IdAdress = mclsAdress.ID;
				frmEMails2.Doc.Salutation = mclsAdress.Salutation;
				frmEMails2.Doc.Recipient.Email = DataHandler.CString(mclsAdress.Email);
				frmEMails2.RecordAdd();
			}
			catch (Exception e)
			{
				mclsAppSettings.ExHandler.ShowException(e);
			}
		}

		/// <summary>
		/// Opens the focused appointment for editing in a modal dialog and refreshes appointments
		/// and history when it was saved. An empty grid does nothing.
		/// </summary>
		private void EditAppointment()
		{
			try
			{
				bool mbRecordUpdated = false;
				if (((DataTable)grdAppointments.DataSource).Rows.Count > 0)
				{
					string id = ((DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)grdAppointments.MainView).GetFocusedRowCellValue("ID").ToString();
					frmAppointment frmAppointment2 = new frmAppointment(mclsAppSettings, mclsAppSettings.UserId);
					// RecordReadAndDisplay is called in throw mode, so read errors reach the catch
					// below. A false result closes the dialog without showing it.
					if (!frmAppointment2.RecordReadAndDisplay(id, ExHandler.enuExHandling.ThrowException))
					{
						frmAppointment2.Close();
						return;
					}
					frmAppointment2.RecordEdit();
					frmAppointment2.ShowDialog();
					mbRecordUpdated = frmAppointment2.mbRecordUpdated;
					frmAppointment2.Dispose();
					if (mbRecordUpdated)
					{
						FillTables(bUseDocs: false, bUsePayments: false, bUsePaymentEthics: false);
						FillGridAppointments();
					}
				}
			}
			catch (Exception e)
			{
				mclsAppSettings.HandleInternalException(e);
			}
		}

		/// <summary>
		/// Reads the focused voucher by IdAuto into the shared mclsVouchers, shows it modally, and
		/// after a save reloads everything except documents. It then rebinds the payments and
		/// payment-ethics grids.
		/// </summary>
		private void EditPayment()
		{
			try
			{
				if (((DataTable)grdPayments.DataSource).Rows.Count > 0)
				{
					string id = ((DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)grdPayments.MainView).GetFocusedRowCellValue("IdAuto").ToString();
					mclsVouchers.Read(id);
					frmVouchersDatas frmVouchersDatas2 = new frmVouchersDatas(mclsAppSettings, mclsVouchers);
					frmVouchersDatas2.ShowDialog();
					bool mbRecordUpdated = frmVouchersDatas2.mbRecordUpdated;
					frmVouchersDatas2.Dispose();
					if (mbRecordUpdated)
					{
						FillTables(bUseDocs: false);
						FillGridPayments();
						FillGridPaymentEthics();
					}
				}
			}
			catch (Exception e)
			{
				mclsAppSettings.HandleInternalException(e);
			}
		}

		/// <summary>
		/// Shows the address details dialog modally with combo value 0 selected. Nothing is
		/// refreshed afterwards.
		/// </summary>
		private void ShowContacts()
		{
			try
			{
				frmAdressDetails frmAdressDetails2 = new frmAdressDetails(mclsAppSettings, mclsAdress);
				frmAdressDetails2.SelectedComboValue = 0;
				frmAdressDetails2.ShowDialog();
				frmAdressDetails2.Dispose();
			}
			catch (Exception e)
			{
				mclsAppSettings.ExHandler.ShowException(e);
			}
		}

		/// <summary>
		/// Prepares a new history record in mclsHistory before the dialog opens. It gets the next
		/// free id, a one-hour span starting now (opened at 14:20, it runs 14:20 to 15:20), this
		/// address and the current company.
		/// </summary>
		private void AddHistory()
		{
			try
			{
				bool mbRecordUpdated = false;
				mclsHistory.Add();
				mclsHistory.ID = mclsHistory.FreeId;
				mclsHistory.DateOfReport = DateTime.Now;
				mclsHistory.DateOfReportEnd = DateTime.Now.AddHours(1.0);
				mclsHistory.IdAdress = mclsAdress.ID;
				mclsHistory.ReferToIdCompany = mclsAppSettings.IdCompany;
				// Only non-admin users are entered as the first employee. For admins the field
				// stays as Add left it.
				if (!mclsAppSettings.UserIsAdmin)
				{
					mclsHistory.IdEmployee1 = mclsAppSettings.UserId;
				}
				frmAdressHistory frmAdressHistory2 = new frmAdressHistory(mclsAppSettings, mclsHistory);
				frmAdressHistory2.ShowDialog();
				mbRecordUpdated = frmAdressHistory2.mbRecordUpdated;
				frmAdressHistory2.Dispose();
				if (mbRecordUpdated)
				{
					FillTables(bUseDocs: false, bUsePayments: false, bUsePaymentEthics: false);
					FillGridHistory();
				}
			}
			catch (Exception e)
			{
				mclsAppSettings.HandleInternalException(e);
			}
		}

		private void EditHistory()
		{
			try
			{
				bool mbRecordUpdated = false;
				if (((DataTable)grdHistory.DataSource).Rows.Count > 0)
				{
					string id = ((DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)grdHistory.MainView).GetFocusedRowCellValue("ID").ToString();
					mclsHistory.Read(id);
					mclsHistory.Edit();
					frmAdressHistory frmAdressHistory2 = new frmAdressHistory(mclsAppSettings, mclsHistory);
					frmAdressHistory2.ShowDialog();
					mbRecordUpdated = frmAdressHistory2.mbRecordUpdated;
					frmAdressHistory2.Dispose();
					if (mbRecordUpdated)
					{
						FillTables(bUseDocs: false, bUsePayments: false, bUsePaymentEthics: false);
						FillGridHistory();
					}
				}
			}
			catch (Exception e)
			{
				mclsAppSettings.HandleInternalException(e);
			}
		}

		/// <summary>
		/// Opens the focused offer or order in the document form. The offers grid holds only type
		/// 10 rows, so its type is fixed. The orders grid mixes types 15 and 20, so the type is
		/// read from the row.
		/// </summary>
		private void EditDoc(bool bOrdersTable)
		{
			try
			{
				int rowCount = 0;
				int idDocType = 0;
				string defaultIdDoc = "";
				string defaultIdCompany = "";
				if (bOrdersTable)
				{
					rowCount = ((DataTable)grdOrders.DataSource).Rows.Count;
					idDocType = DataHandler.CInt(((DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)grdOrders.MainView).GetFocusedRowCellValue("IdDocType"));
				}
				else
				{
					rowCount = ((DataTable)grdOffers.DataSource).Rows.Count;
					idDocType = 10;
				}
				if (rowCount > 0)
				{
					if (bOrdersTable)
					{
						defaultIdDoc = ((DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)grdOrders.MainView).GetFocusedRowCellValue("IdDoc").ToString();
						defaultIdCompany = ((DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)grdOrders.MainView).GetFocusedRowCellValue("IdCompany").ToString();
					}
					else
					{
						defaultIdDoc = ((DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)grdOffers.MainView).GetFocusedRowCellValue("IdDoc").ToString();
						defaultIdCompany = ((DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)grdOffers.MainView).GetFocusedRowCellValue("IdCompany").ToString();
					}
					frmDocsMerchandise frmDocsMerchandise2 = new frmDocsMerchandise(mclsAppSettings, idDocType);
					frmDocsMerchandise2.DefaultIdDoc = defaultIdDoc;
					frmDocsMerchandise2.DefaultIdCompany = DataHandler.CInt(defaultIdCompany);
					// As a dialog, the form is shown modally and disposed right after. Otherwise
					// it is shown without blocking and stays open after this method returns.
					if (mclsAppSettings.IniValues.ShowDocsAsDialog)
					{
						frmDocsMerchandise2.ShowDialog();
						frmDocsMerchandise2.Dispose();
					}
					else
					{
						frmDocsMerchandise2.Show();
					}
				}
			}
			catch (Exception e)
			{
				mclsAppSettings.HandleInternalException(e);
			}
		}

		/// <summary>
		/// Binds a new selection of mdtAppointments, newest first. With the radio group at 1 it
		/// keeps appointments beginning after today's date. Calling it again only re-filters memory
		/// and never queries the database.
		/// </summary>
		private void FillGridAppointments()
		{
			try
			{
				bool bShowAll = true;
				if (DataHandler.CInt(radioGroupAppointments.EditValue) == 1)
				{
					bShowAll = false;
				}
				string text = "";
				if (!bShowAll)
				{
					text = "Begins > '" + DateTime.Now.ToShortDateString() + "'";
				}
				DataTable dataTable = SDTableHelper.Select(mdtAppointments, text, "Begins DESC");
				// The grid is hidden and locked while the data source changes, then shown again.
				// The count label always reports the rows actually bound.
				grdAppointments.BeginUpdate();
				grdAppointments.Visible = false;
				grdAppointments.DataSource = dataTable;
				grdAppointments.Visible = true;
				grdAppointments.EndUpdate();
				lblAppointmentCount.Text = "Anzahl: " + dataTable.Rows.Count;
			}
			catch (Exception e)
			{
				mclsAppSettings.ExHandler.ShowException(e);
			}
		}

		/// <summary>
		/// Same pattern as the appointments grid. Value 1 keeps activities not completely
		/// processed, and rows are sorted by report date, newest first.
		/// </summary>
		private void FillGridHistory()
		{
			try
			{
				bool bShowAll = true;
				if (DataHandler.CInt(radioGroupHistory.EditValue) == 1)
				{
					bShowAll = false;
				}
				string text = "";
				if (!bShowAll)
				{
					text = "IsCompletelyProcessed=0";
				}
				DataTable dataTable = SDTableHelper.Select(mdtHistory, text, "DateOfReport DESC");
				grdHistory.BeginUpdate();
				grdHistory.Visible = false;
				grdHistory.DataSource = dataTable;
				grdHistory.Visible = true;
				grdHistory.EndUpdate();
				lblHistoryCount.Text = "Anzahl: " + dataTable.Rows.Count;
			}
			catch (Exception e)
			{
				mclsAppSettings.ExHandler.ShowException(e);
			}
		}

		private void FillGridOffers()
		{
			try
			{
				// Offers are the mdtDocs rows with IdDocType 10, newest first. The two labels sum
				// SumNet and ExpectedValue over exactly these rows.
				DataTable dataTable = SDTableHelper.Select(mdtDocs, "IdDocType=" + 10.ToString(), "DocDate DESC");
				grdOffers.BeginUpdate();
				grdOffers.Visible = false;
				grdOffers.DataSource = dataTable;
				grdOffers.Visible = true;
				grdOffers.EndUpdate();
				lblOffersSum.Text = "Summe: " + DataHandler.FormatPrice(DataHandler.CDouble(dataTable.Compute("SUM(SumNet)", "")), 2) + " " + mclsAppSettings.IniValues.CurrencySymbol1;
				lblPossibilityOffers.Text = "Erwartungswert: " + DataHandler.FormatPrice(DataHandler.CDouble(dataTable.Compute("SUM(ExpectedValue)", "")), 2) + " " + mclsAppSettings.IniValues.CurrencySymbol1;
			}
			catch (Exception e)
			{
				mclsAppSettings.ExHandler.ShowException(e);
			}
		}

		private void FillGridOrders()
		{
			try
			{
				// Orders are the mdtDocs rows with IdDocType 15 or 20. Their SumNet total goes
				// into lblOrdersSum, which OpenAIString also reads.
				DataTable dataTable = SDTableHelper.Select(mdtDocs, "IdDocType IN (" + 15.ToString() + "," + 20.ToString() + ")", "DocDate DESC");
				grdOrders.BeginUpdate();
				grdOrders.Visible = false;
				grdOrders.DataSource = dataTable;
				grdOrders.Visible = true;
				grdOrders.EndUpdate();
				lblOrdersSum.Text = "Summe: " + DataHandler.FormatPrice(DataHandler.CDouble(dataTable.Compute("SUM(SumNet)", "")), 2) + " " + mclsAppSettings.IniValues.CurrencySymbol1;
			}
			catch (Exception e)
			{
				mclsAppSettings.ExHandler.ShowException(e);
			}
		}

		private void FillGridPayments()
		{
			try
			{
				// Binds every loaded unpaid voucher, latest due date first, and totals NetAmount
				// in the label.
				DataTable dataTable = SDTableHelper.Select(mdtPayments, "", "DateForPayment DESC");
				grdPayments.BeginUpdate();
				grdPayments.Visible = false;
				grdPayments.DataSource = dataTable;
				grdPayments.Visible = true;
				grdPayments.EndUpdate();
				lblPayments.Text = "Summe: " + DataHandler.FormatPrice(DataHandler.CDouble(dataTable.Compute("SUM(NetAmount)", "")), 2) + " " + mclsAppSettings.IniValues.CurrencySymbol1;
			}
			catch (Exception e)
			{
				mclsAppSettings.ExHandler.ShowException(e);
			}
		}

		/// <summary>
		/// Binds the payment-ethics rows, latest due date first. The average labels on this tab are
		/// set in FillTables, not here.
		/// </summary>
		private void FillGridPaymentEthics()
		{
			try
			{
				DataTable dataTable = SDTableHelper.Select(mdtPaymentEthics, "", "DateForPayment DESC");
				grdPaymentEthics.BeginUpdate();
				grdPaymentEthics.Visible = false;
				grdPaymentEthics.DataSource = dataTable;
				grdPaymentEthics.Visible = true;
				grdPaymentEthics.EndUpdate();
				mclsVouchers.GetPaymentEthics(mdtPaymentEthics);
			}
			catch (Exception e)
			{
				mclsAppSettings.ExHandler.ShowException(e);
			}
		}

		/// <summary>
		/// Reloads every table: documents, payments and payment ethics all switched on.
		/// </summary>
		private void FillTables()
		{
			FillTables(bUseDocs: true);
		}

		/// <summary>
		/// Reloads payments and payment ethics in any case, and documents only when asked.
		/// </summary>
		private void FillTables(bool bUseDocs)
		{
			FillTables(bUseDocs, bUsePayments: true, bUsePaymentEthics: true);
		}

		/// <summary>
		/// Fills the form's table fields from the database and shows a wait form during the work.
		/// Appointments and history are reloaded on every call; payment ethics, payments and
		/// documents only when their flag is set. The finally block closes the wait form on
		/// success, on exception and on the early return. If a step fails, the tables not yet
		/// reached keep their previous contents.
		/// </summary>
		private void FillTables(bool bUseDocs, bool bUsePayments, bool bUsePaymentEthics)
		{
			WaitForm.ShowWaitForm(mclsAppSettings.OpticalStyle, "Ermittle Daten", "Lade Daten, bitte warten ...", base.Handle);
			try
			{
				string cmdText = "";
				string idEmployee = DataHandler.Zero2Space(mclsAppSettings.UserId);
				// The permission query yields the employees whose appointments this user may see.
				// When it returns a list, its closing character is dropped and the current user is
				// appended: ('3','7') becomes ('3','7','12') for user 12. With no list, only the
				// user's own id is used.
				string text = SDTableHelper.SqlInString(mclsAppSettings.Employees.Permissions.Query("", "MYAPPOINTMENTS", mclsAppSettings.UserId), "IdEmployee");
				if (!string.IsNullOrEmpty(text))
				{
					text = text.Substring(0, text.Length - 1) + ",'" + idEmployee + "')";
				}
				else
				{
					text = idEmployee;
				}
				mdtAppointments = mclsAppointments.GetDataTable(text, mclsAdress.ID.ToString(), "", "", mclsAppSettings.IniValues.ApointmentShowEmployeesAppointments, "", "", "");
				// After each fetch on a MySQL connection, the table is passed through
				// Transform_MySqlTable before it is used.
				if (mclsAppSettings.ConnectionType == ZallaFen.DBConnection.SDDBConnection.DBConnectionType.MySql)
				{
					mdtAppointments = SDTableHelper.Transform_MySqlTable(mdtAppointments);
				}
				mdtHistory = mclsHistory.GetDataTable(mclsAdress.ID.ToString(), "", false, false, "ORDER BY DateOfReport DESC");
				if (mclsAppSettings.ConnectionType == ZallaFen.DBConnection.SDDBConnection.DBConnectionType.MySql)
				{
					mdtHistory = SDTableHelper.Transform_MySqlTable(mdtHistory);
				}
				if (bUsePaymentEthics)
				{
					mdtPaymentEthics = mclsVouchers.GetPaymentEthicsTable(mclsAdress.ID.ToString());
					if (mclsAppSettings.ConnectionType == ZallaFen.DBConnection.SDDBConnection.DBConnectionType.MySql)
					{
						mdtPaymentEthics = SDTableHelper.Transform_MySqlTable(mdtPaymentEthics);
					}
					// Each average divides a total by the record count and rounds to two places.
					// For example, 45 overdue days over 4 records shows 11.25, and 3 notices over
					// 4 records shows 0.75.
					if (mdtPaymentEthics != null)
					{
						ParamString paymentEthics = mclsVouchers.GetPaymentEthics(mdtPaymentEthics);
						int recordCount = DataHandler.CInt(paymentEthics.GetValue("RecordCount"));
						int overdueNotices = DataHandler.CInt(paymentEthics.GetValue("NoOfOverdueNotices"));
						int overdueDays = DataHandler.CInt(paymentEthics.GetValue("OverdueDays"));
						double paymentDifference = DataHandler.CDouble(paymentEthics.GetValue("PaymentDifference"));
						// With no records all four labels are set to zero, which also avoids
						// dividing by zero.
						if (recordCount == 0)
						{
							lblPaymentDays.Text = "Ø Tage überzogen: 0";
							lblOverdueNotices.Text = "Ø Mahnungen: 0";
							lblPaymentRecords.Text = "Buchungen: 0";
							lblPaymentSum.Text = "Ø Unterzahlung: 0";
						}
						else
						{
							lblPaymentDays.Text = "Ø Tage überzogen: " + Math.Round((double)overdueDays / (double)recordCount, 2);
							lblOverdueNotices.Text = "Ø Mahnungen: " + Math.Round((double)overdueNotices / (double)recordCount, 2);
							lblPaymentRecords.Text = "Buchungen: " + recordCount;
							lblPaymentSum.Text = "Ø Unterzahlung: " + Math.Round(paymentDifference / (double)recordCount, 2);
						}
					}
				}
				if (bUsePayments)
				{
					// Selects the voucher columns plus address fields, the doc-type text,
					// VatAmount as gross minus net, and a constant ShowPayment of 1 for the check
					// box column. VATDisplay divides VAT1 by 100 so that the percent format shows
					// 19 as 19 %.
					cmdText = "SELECT V.*, V.VAT1 / 100.00 AS VATDisplay, A.CompanyName1, A.CompanyName2, A.Zip, A.City, A.Street, A.IdCountry, (SELECT Country FROM tblCountries AS C WHERE C.Nr = A.IdCountry) AS Country,T.DocTextAccountancy, V.GrossAmount - V.NetAmount AS VatAmount, 1 AS ShowPayment,";
					// The subqueries match vouchers to tblDocs by company, type and number. Each
					// dialect converts V.IdDoc to a number in its own way before comparing it with
					// tblDocs.IdDoc.
					switch (mclsAppSettings.mDatabaseType)
					{
					case DataHandler.SupportedDatabases.SqLite:
						cmdText += "(SELECT Lettering From tblAccounts WHERE V.IdAccountVAT1=tblAccounts.ID) AS AccountVAT1,(SELECT Lettering From tblAccounts WHERE V.IdAccountVAT2=tblAccounts.ID) AS AccountVAT2,(Select IdRepresentative FROM tblDocs Where IdCompany = V.IdCompany AND IdDocType = V.IdDocType AND IdDoc = CLng(V.IdDoc)) AS IdRepresentative,(Select Ordertext FROM tblDocs Where IdCompany = V.IdCompany AND IdDocType = V.IdDocType AND IdDoc = CLng(V.IdDoc)) AS Ordertext,(Select Subject FROM tblDocs Where IdCompany = V.IdCompany AND IdDocType = V.IdDocType AND IdDoc = CLng(V.IdDoc)) AS Subject,(SELECT Lettering FROM tblConstants WHERE tblConstants.Grouping='REPRES' AND tblConstants.Nr = (Select IdRepresentative FROM tblDocs Where IdCompany = V.IdCompany AND IdDocType = V.IdDocType AND IdDoc = CLng(V.IdDoc))) AS Representative FROM ((tblVouchers AS V LEFT JOIN tblAdress AS A ON V.IdAdress = A.ID) LEFT JOIN tblDocs_Types AS T ON V.IdDocType = T.ID) ";
						break;
					case DataHandler.SupportedDatabases.Sql:
						cmdText += "(SELECT Lettering From tblAccounts WHERE V.IdAccountVAT1=tblAccounts.ID) AS AccountVAT1,(SELECT Lettering From tblAccounts WHERE V.IdAccountVAT2=tblAccounts.ID) AS AccountVAT2,(Select IdRepresentative FROM tblDocs Where IdCompany = V.IdCompany AND IdDocType = V.IdDocType AND IdDoc = CONVERT(int, V.IdDoc)) AS  IdRepresentative,(Select Ordertext FROM tblDocs Where IdCompany = V.IdCompany AND IdDocType = V.IdDocType AND IdDoc = CONVERT(int, V.IdDoc)) AS  Ordertext,(Select Subject FROM tblDocs Where IdCompany = V.IdCompany AND IdDocType = V.IdDocType AND IdDoc = CONVERT(int, V.IdDoc)) AS  Subject,(SELECT Lettering FROM tblConstants WHERE tblConstants.Grouping='REPRES' AND tblConstants.Nr = (Select IdRepresentative FROM tblDocs Where IdCompany = V.IdCompany AND IdDocType = V.IdDocType AND IdDoc = CONVERT(int, V.IdDoc))) AS Representative FROM ((tblVouchers AS V LEFT JOIN tblAdress AS A ON V.IdAdress = A.ID) LEFT JOIN tblDocs_Types AS T ON V.IdDocType = T.ID) ";
						break;
					case DataHandler.SupportedDatabases.MariaDB:
					default:
						cmdText += "(SELECT Lettering From tblAccounts WHERE V.IdAccountVAT1=tblAccounts.ID) AS AccountVAT1,(SELECT Lettering From tblAccounts WHERE V.IdAccountVAT2=tblAccounts.ID) AS AccountVAT2,(Select IdRepresentative FROM tblDocs Where IdCompany = V.IdCompany AND IdDocType = V.IdDocType AND IdDoc = CAST(V.IdDoc as unsigned)) AS IdRepresentative,(Select Ordertext FROM tblDocs Where IdCompany = V.IdCompany AND IdDocType = V.IdDocType AND IdDoc = CAST(V.IdDoc as unsigned)) AS Ordertext,(Select Subject FROM tblDocs Where IdCompany = V.IdCompany AND IdDocType = V.IdDocType AND IdDoc = CAST(V.IdDoc as unsigned)) AS Subject,(SELECT Lettering FROM tblConstants WHERE tblConstants.Grouping='REPRES' AND tblConstants.Nr = (Select IdRepresentative FROM tblDocs Where IdCompany = V.IdCompany AND IdDocType = V.IdDocType AND IdDoc = CAST(V.IdDoc as unsigned))) AS Representative FROM ((tblVouchers AS V LEFT JOIN tblAdress AS A ON V.IdAdress = A.ID) LEFT JOIN tblDocs_Types AS T ON V.IdDocType = T.ID) ";
						break;
					}
					// Keeps unpaid vouchers, those with no DateOfPayment, of this address. Any
					// quotes in the id are doubled before it goes into the SQL literal.
					cmdText = cmdText + " WHERE V.IdAdress='" + mclsAdress.ID.ToString().Replace("'", "''") + "' AND DateOfPayment IS NULL";
					// Adds a dialect-specific test that keeps only vouchers whose IdDoc is
					// numeric, the same rows the numeric conversions above expect.
					switch (mclsAppSettings.mDatabaseType)
					{
					default:
						// In the default branch MariaDB is tested again because that case is not
						// listed among the case labels of this switch. It gets the same REGEXP
						// check for digits only as the other databases here.
						if (mclsAppSettings.mDatabaseType != DataHandler.SupportedDatabases.MariaDB)
						{
							cmdText += " AND V.IdDoc REGEXP('(^[0-9]+$)')";
						}
						else
						{
							cmdText += " AND V.IdDoc REGEXP('(^[0-9]+$)')";
						}
						break;
					case DataHandler.SupportedDatabases.Sql:
						cmdText += " AND IsNumeric(V.IdDoc) = 1 ";
						break;
					case DataHandler.SupportedDatabases.SqLite:
						cmdText += " AND IsNumeric(V.IdDoc) = True ";
						break;
					}
					IDataAdapter adapter = ZallaFen.DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, cmdText);
					DataSet dataSet = new DataSet("tblTemp");
					adapter.Fill(dataSet);
					// For Excel and Access the adapter is filled once more when the first Fill
					// produced no table, because Tables[0] is read next.
					if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Excel || mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Access)
					{
						if (dataSet.Tables.Count == 0)
						{
							adapter.Fill(dataSet);
						}
					}
					mdtPayments = dataSet.Tables[0];
					if (mclsAppSettings.ConnectionType == ZallaFen.DBConnection.SDDBConnection.DBConnectionType.MySql)
					{
						mdtPayments = SDTableHelper.Transform_MySqlTable(mdtPayments);
					}
				}
				// Callers that do not need documents stop here, so mdtDocs keeps its previous rows
				// and sums.
				if (!bUseDocs)
				{
					return;
				}
				string docTypes = "(" + 10 + "," + 15 + "," + 20 + "," + 21 + ")";
				// Loads the address's documents of the listed types that are not completely
				// processed. They are joined through the recipients table on company, type and
				// number. ProbabilityPercent divides Probability by 100 for the percent format of
				// the offers grid.
				cmdText = "SELECT D.IdCompany,D.DocDate,D.IdDoc,D.IdDocType, D.Ordertext,D.CompletelyProcessed,D.PrintoutOk,D.Subject,D.DeliveryYear,D.DeliveryWeek,D.DeliveryDate,R.IdAdress, (SELECT DocText FROM tblDocs_Types WHERE ID=D.IdDocType) AS DocText,D.DeliveryAdress1, D.DeliveryAdress2, D.DeliveryStreet, D.DeliveryZIP, D.DeliveryCity, R.Email,R.LastDateOfShipment,R.EmailFrom, D.SentAsMail, D.Probability, D.Probability / 100 AS ProbabilityPercent,";
				cmdText += "(SELECT Shortcut FROM tblEmployees WHERE ID = D.IdClerk) AS LastUser ";
				cmdText += " FROM (tblDocs D INNER JOIN (tblAdress A INNER JOIN tblDocs_Recipients R ON A.ID = R.IdAdress) ON (D.IdDoc = R.IdDoc) AND (D.IdDocType = R.IdDocType) AND (D.IdCompany = R.IdCompany))";
				cmdText = cmdText + " WHERE R.IdAdress='" + mclsAdress.ID.ToString().Replace("'", "''") + "' AND D.IdDocType IN " + docTypes + " AND D.CompletelyProcessed=" + DataHandler.CSqlBool(false, mclsAppSettings.DatabaseType);
				IDataAdapter adapter2 = ZallaFen.DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, cmdText);
				DataSet dataSet2 = new DataSet("tblTemp");
				adapter2.Fill(dataSet2);
				if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Excel || mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Access)
				{
					if (dataSet2.Tables.Count == 0)
					{
						adapter2.Fill(dataSet2);
					}
				}
				// Copying detaches the table from the temporary DataSet before the three computed
				// columns are added to it.
				mdtDocs = dataSet2.Tables[0].Copy();
				if (mclsAppSettings.ConnectionType == ZallaFen.DBConnection.SDDBConnection.DBConnectionType.MySql)
				{
					mdtDocs = SDTableHelper.Transform_MySqlTable(mdtDocs);
				}
				mdtDocs.Columns.Add(new DataColumn("Sum", Type.GetType("System.Decimal")));
				mdtDocs.Columns.Add(new DataColumn("SumNet", Type.GetType("System.Decimal")));
				mdtDocs.Columns.Add(new DataColumn("ExpectedValue", Type.GetType("System.Decimal")));
				double sumNet = 0.0;
				double sumVat = 0.0;
				int count = mdtDocs.Rows.Count;
				DataTable dataTable = null;
				// The sums come from a second query over the same document numbers, built by
				// GetDocsExtendedQuery. It runs only when documents exist; with zero rows the loop
				// below does nothing.
				if (count > 0)
				{
					DataSet dataSet3 = new DataSet("tblSums");
					string idString = SDTableHelper.SqlInString(mdtDocs, "IdDoc");
					IDataAdapter adapter3 = ZallaFen.DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, mclsDocs.GetDocsExtendedQuery("D.IdDocType IN " + docTypes + " AND D.IdDoc " + idString, "", false, mclsAppSettings.IniValues.Docs_CalculateDistinctSums));
					adapter3.Fill(dataSet3);
					if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Excel || mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Access)
					{
						if (dataSet3.Tables.Count == 0)
						{
							adapter3.Fill(dataSet3);
						}
					}
					dataTable = dataSet3.Tables[0].Copy();
				}
				for (int i = 0; i < count; i++)
				{
					DataRow dataRow = mdtDocs.Rows[i];
					// Finds the sum row with the same IdDoc, IdDocType and IdCompany. If several
					// match, the first one is used.
					DataRow[] sumRows = dataTable.Select("IdDoc=" + dataRow["IdDoc"]?.ToString() + " AND IdDocType=" + dataRow["IdDocType"]?.ToString() + " AND IdCompany=" + dataRow["IdCompany"]?.ToString());
					if (sumRows.Length != 0)
					{
						sumNet = DataHandler.CDouble(sumRows[0]["SumPos_Final"]);
						dataRow["SumNet"] = sumNet;
						sumVat = DataHandler.CDouble(sumRows[0]["SumVat_Final"]);
						dataRow["Sum"] = sumVat + sumNet;
						// ExpectedValue is the net sum weighted by the probability percentage. A
						// net of 1000 at probability 40 gives 400. Documents without a sum row get
						// zero in all three columns.
						dataRow["ExpectedValue"] = DataHandler.CDouble(sumRows[0]["SumPos_Final"]) * DataHandler.CDouble(dataRow["Probability"]) / 100.0;
					}
					else
					{
						dataRow["SumNet"] = 0;
						dataRow["Sum"] = 0;
						dataRow["ExpectedValue"] = 0;
					}
				}
			}
			catch (Exception e)
			{
				mclsAppSettings.ExHandler.ShowException(e);
			}
			finally
			{
				WaitForm.CloseForm();
			}
		}

		/// <summary>
		/// Rebuilds the columns of all six banded grids from scratch. The tables and the grids'
		/// data sources are not touched. The ShowPayment check box reads mdtPayments, so the
		/// payments table must be loaded before this runs.
		/// </summary>
		private void SetupGrid()
		{
			try
			{
				gridBandAppointments.Columns.Clear();
				GridViewAppointments.Columns.Clear();
				gridBandHistory.Columns.Clear();
				GridViewHistory.Columns.Clear();
				gridBandOffers.Columns.Clear();
				GridViewOffers.Columns.Clear();
				gridBandOrders.Columns.Clear();
				GridViewOrders.Columns.Clear();
				gridBandPayments.Columns.Clear();
				GridViewPayments.Columns.Clear();
				gridBandPaymentEthics.Columns.Clear();
				GridViewPaymentEthics.Columns.Clear();
				// Columns are added through SDGridHelper.AddGridColumn for appointments, offers
				// and orders. For history, payments and payment ethics the same column object is
				// added straight to both the band and the view.
				DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn defaultColumn = AppRoutines.GetDefaultColumn("ID", "ID", bVisible: false, 40);
				SDGridHelper.AddGridColumn(GridViewAppointments, gridBandAppointments, defaultColumn);
				// Begins is shown twice, as a date column and as a time column. History does the
				// same with DateOfReport and DateOfReportEnd.
				defaultColumn = AppRoutines.GetDefaultColumn("Begins", "Datum", "GridColumnDate");
				defaultColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
				defaultColumn.DisplayFormat.FormatString = "dd.MM.yyyy";
				SDGridHelper.AddGridColumn(GridViewAppointments, gridBandAppointments, defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("Begins", "Beginn", bVisible: true, 50);
				defaultColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
				defaultColumn.DisplayFormat.FormatString = "HH:mm";
				SDGridHelper.AddGridColumn(GridViewAppointments, gridBandAppointments, defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("Ends", "Ende", bVisible: true, 50);
				defaultColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
				defaultColumn.DisplayFormat.FormatString = "HH:mm";
				SDGridHelper.AddGridColumn(GridViewAppointments, gridBandAppointments, defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("Subject", "Betreff", bVisible: true, 270);
				SDGridHelper.AddGridColumn(GridViewAppointments, gridBandAppointments, defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("AppointmentTypeText", "Terminart", bVisible: false, 50);
				SDGridHelper.AddGridColumn(GridViewAppointments, gridBandAppointments, defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("AppointmentType", "ID Terminart", bVisible: false, 50);
				SDGridHelper.AddGridColumn(GridViewAppointments, gridBandAppointments, defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("EmployeeName", "Mitarbeiter", bVisible: false, 50);
				SDGridHelper.AddGridColumn(GridViewAppointments, gridBandAppointments, defaultColumn);
				// Offers and orders each get their own column objects, even where caption and
				// field are the same.
				defaultColumn = AppRoutines.GetDefaultColumn("IdCompany", "Mandant", bVisible: false, 40);
				SDGridHelper.AddGridColumn(GridViewOffers, gridBandOffers, defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("IdCompany", "Mandant", bVisible: false, 40);
				SDGridHelper.AddGridColumn(GridViewOrders, gridBandOrders, defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("IdDocType", "Dokumententyp", bVisible: false, 40);
				SDGridHelper.AddGridColumn(GridViewOffers, gridBandOffers, defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("IdDocType", "Dokumententyp", bVisible: false, 40);
				SDGridHelper.AddGridColumn(GridViewOrders, gridBandOrders, defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("DocText", "Dokumentart");
				SDGridHelper.AddGridColumn(GridViewOrders, gridBandOrders, defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("IdDoc", "Nummer", bVisible: true, 50);
				SDGridHelper.AddGridColumn(GridViewOffers, gridBandOffers, defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("IdDoc", "Nummer", bVisible: true, 50);
				SDGridHelper.AddGridColumn(GridViewOrders, gridBandOrders, defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("DocDate", "Datum");
				defaultColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
				defaultColumn.DisplayFormat.FormatString = "dd.MM.yyyy";
				SDGridHelper.AddGridColumn(GridViewOffers, gridBandOffers, defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("DocDate", "Datum");
				defaultColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
				defaultColumn.DisplayFormat.FormatString = "dd.MM.yyyy";
				SDGridHelper.AddGridColumn(GridViewOrders, gridBandOrders, defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("DeliveryDate", "Lieferdatum");
				defaultColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
				defaultColumn.DisplayFormat.FormatString = "dd.MM.yyyy";
				SDGridHelper.AddGridColumn(GridViewOrders, gridBandOrders, defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("DeliveryAdress1", "Lieferadresse 1");
				SDGridHelper.AddGridColumn(GridViewOrders, gridBandOrders, defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("DeliveryAdress2", "Lieferadresse 2");
				SDGridHelper.AddGridColumn(GridViewOrders, gridBandOrders, defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("Subject", "Betreff", bVisible: true, 140);
				SDGridHelper.AddGridColumn(GridViewOffers, gridBandOffers, defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("Subject", "Betreff", bVisible: true, 260);
				SDGridHelper.AddGridColumn(GridViewOrders, gridBandOrders, defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("Ordertext", "Bestelltext", bVisible: true, 70);
				SDGridHelper.AddGridColumn(GridViewOffers, gridBandOffers, defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("Ordertext", "Bestelltext", bVisible: true, 70);
				SDGridHelper.AddGridColumn(GridViewOrders, gridBandOrders, defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("SumNet", "Summe netto", bVisible: true, 80);
				defaultColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
				defaultColumn.AppearanceCell.Options.UseTextOptions = true;
				defaultColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				defaultColumn.DisplayFormat.FormatString = "c2";
				SDGridHelper.AddGridColumn(GridViewOffers, gridBandOffers, defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("SumNet", "Summe netto", bVisible: true, 80);
				defaultColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
				defaultColumn.AppearanceCell.Options.UseTextOptions = true;
				defaultColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				defaultColumn.DisplayFormat.FormatString = "c2";
				SDGridHelper.AddGridColumn(GridViewOrders, gridBandOrders, defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("Sum", "Summe brutto", bVisible: true, 80);
				defaultColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
				defaultColumn.AppearanceCell.Options.UseTextOptions = true;
				defaultColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				defaultColumn.DisplayFormat.FormatString = "c2";
				SDGridHelper.AddGridColumn(GridViewOffers, gridBandOffers, defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("Sum", "Summe brutto", bVisible: true, 80);
				defaultColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
				defaultColumn.AppearanceCell.Options.UseTextOptions = true;
				defaultColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				defaultColumn.DisplayFormat.FormatString = "c2";
				SDGridHelper.AddGridColumn(GridViewOrders, gridBandOrders, defaultColumn);
				// Offers show the probability twice: ProbabilityPercent as formatted text, and the
				// raw Probability value in a progress bar. The progress bar's repository item is
				// registered with grdOffers.
				defaultColumn = AppRoutines.GetDefaultColumn("ProbabilityPercent", "Eintritt %", bVisible: true, 60);
				defaultColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				defaultColumn.DisplayFormat.FormatString = "p";
				SDGridHelper.AddGridColumn(GridViewOffers, gridBandOffers, defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("Probability", "Eintritt %", bVisible: true, 100);
				DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
				repositoryItemProgressBar.Name = "rep_Probability";
				defaultColumn.ColumnEdit = repositoryItemProgressBar;
				SDGridHelper.AddGridColumn(GridViewOffers, gridBandOffers, defaultColumn);
				grdOffers.RepositoryItems.Add(repositoryItemProgressBar);
				defaultColumn = AppRoutines.GetDefaultColumn("ExpectedValue", "Erwartungswert", bVisible: true, 80);
				defaultColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
				defaultColumn.AppearanceCell.Options.UseTextOptions = true;
				defaultColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				defaultColumn.DisplayFormat.FormatString = "c2";
				SDGridHelper.AddGridColumn(GridViewOffers, gridBandOffers, defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("ID", "ID", bVisible: false, 40);
				gridBandHistory.Columns.Add(defaultColumn);
				GridViewHistory.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("DateOfReport", "Beginn");
				defaultColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
				defaultColumn.DisplayFormat.FormatString = "dd.MM.yyyy";
				gridBandHistory.Columns.Add(defaultColumn);
				GridViewHistory.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("DateOfReport", "Beginn Zeit", "GridColumnBeginTime", bVisible: true, 50);
				defaultColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
				defaultColumn.DisplayFormat.FormatString = "HH:mm";
				gridBandHistory.Columns.Add(defaultColumn);
				GridViewHistory.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("DateOfReportEnd", "Ende");
				defaultColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
				defaultColumn.DisplayFormat.FormatString = "dd.MM.yyyy";
				gridBandHistory.Columns.Add(defaultColumn);
				GridViewHistory.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("DateOfReportEnd", "Ende Zeit", "GridColumnEndsTime", bVisible: true, 50);
				defaultColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
				defaultColumn.DisplayFormat.FormatString = "HH:mm";
				gridBandHistory.Columns.Add(defaultColumn);
				GridViewHistory.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("Subject", "Betreff", bVisible: true, 210);
				gridBandHistory.Columns.Add(defaultColumn);
				GridViewHistory.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("ReportPlain", "Bericht", bVisible: false, 210);
				gridBandHistory.Columns.Add(defaultColumn);
				GridViewHistory.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("HistoryTypeText", "Aktivitätstyp", bVisible: false, 50);
				gridBandHistory.Columns.Add(defaultColumn);
				GridViewHistory.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("IdHistoryType", "ID Aktivitätstyp", bVisible: false, 50);
				gridBandHistory.Columns.Add(defaultColumn);
				GridViewHistory.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("IdAuto", "IdAuto", bVisible: false, 40);
				gridBandPayments.Columns.Add(defaultColumn);
				GridViewPayments.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("IdAuto", "IdAuto", bVisible: false, 40);
				gridBandPaymentEthics.Columns.Add(defaultColumn);
				GridViewPaymentEthics.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("DateOfVoucher", "Datum");
				defaultColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
				defaultColumn.DisplayFormat.FormatString = "dd.MM.yyyy";
				gridBandPayments.Columns.Add(defaultColumn);
				GridViewPayments.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("DateOfVoucher", "Datum");
				defaultColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
				defaultColumn.DisplayFormat.FormatString = "dd.MM.yyyy";
				gridBandPaymentEthics.Columns.Add(defaultColumn);
				GridViewPaymentEthics.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("IdCompany", "Mandant", bVisible: false, 40);
				gridBandPayments.Columns.Add(defaultColumn);
				GridViewPayments.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("IdCompany", "Mandant", bVisible: false, 40);
				gridBandPaymentEthics.Columns.Add(defaultColumn);
				GridViewPaymentEthics.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("IdDoc", "Belegnummer", bVisible: true, 70);
				gridBandPayments.Columns.Add(defaultColumn);
				GridViewPayments.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("IdDoc", "Belegnummer", bVisible: true, 70);
				gridBandPaymentEthics.Columns.Add(defaultColumn);
				GridViewPaymentEthics.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("IdAdress", "Adresse", bVisible: false, 50);
				gridBandPayments.Columns.Add(defaultColumn);
				GridViewPayments.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("IdAdress", "Adresse", bVisible: false, 50);
				gridBandPaymentEthics.Columns.Add(defaultColumn);
				GridViewPaymentEthics.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1, bVisible: false, 70);
				gridBandPayments.Columns.Add(defaultColumn);
				GridViewPayments.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("CompanyName2", mclsAppSettings.IniValues.AdressCompanyName2, bVisible: false, 70);
				gridBandPayments.Columns.Add(defaultColumn);
				GridViewPayments.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("Remark", "Bemerkung", bVisible: true, 70);
				gridBandPayments.Columns.Add(defaultColumn);
				GridViewPayments.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("Remark", "Bemerkung", bVisible: true, 70);
				gridBandPaymentEthics.Columns.Add(defaultColumn);
				GridViewPaymentEthics.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("PaymentRemark", "Bemerkung Zahlung", bVisible: false, 70);
				gridBandPaymentEthics.Columns.Add(defaultColumn);
				GridViewPaymentEthics.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("Subject", "Betreff", bVisible: true, 70);
				gridBandPayments.Columns.Add(defaultColumn);
				GridViewPayments.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("Ordertext", "Bestelltext", bVisible: true, 70);
				gridBandPayments.Columns.Add(defaultColumn);
				GridViewPayments.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("IdRepresentative", "ID Vertreter", bVisible: true, 70);
				gridBandPayments.Columns.Add(defaultColumn);
				GridViewPayments.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("Representative", "Vertreter", bVisible: true, 70);
				gridBandPayments.Columns.Add(defaultColumn);
				GridViewPayments.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("NetAmount", "Nettobetrag");
				defaultColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
				defaultColumn.AppearanceCell.Options.UseTextOptions = true;
				defaultColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				defaultColumn.DisplayFormat.FormatString = "c2";
				gridBandPayments.Columns.Add(defaultColumn);
				GridViewPayments.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("NetAmount", "Nettobetrag");
				defaultColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
				defaultColumn.AppearanceCell.Options.UseTextOptions = true;
				defaultColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				defaultColumn.DisplayFormat.FormatString = "c2";
				gridBandPaymentEthics.Columns.Add(defaultColumn);
				GridViewPaymentEthics.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("VATDisplay", "Mwst-%", bVisible: true, 50);
				defaultColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				defaultColumn.DisplayFormat.FormatString = "p";
				gridBandPayments.Columns.Add(defaultColumn);
				GridViewPayments.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("GrossAmount", "Bruttobetrag");
				defaultColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
				defaultColumn.AppearanceCell.Options.UseTextOptions = true;
				defaultColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				defaultColumn.DisplayFormat.FormatString = "c2";
				gridBandPayments.Columns.Add(defaultColumn);
				GridViewPayments.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("GrossAmount", "Bruttobetrag");
				defaultColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
				defaultColumn.AppearanceCell.Options.UseTextOptions = true;
				defaultColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				defaultColumn.DisplayFormat.FormatString = "c2";
				gridBandPaymentEthics.Columns.Add(defaultColumn);
				GridViewPaymentEthics.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("AmountOfPayment", "Zahlungsbetrag");
				defaultColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
				defaultColumn.AppearanceCell.Options.UseTextOptions = true;
				defaultColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				defaultColumn.DisplayFormat.FormatString = "c2";
				gridBandPaymentEthics.Columns.Add(defaultColumn);
				GridViewPaymentEthics.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("CorrectedPaymentDifference", "Zahlungsdifferenz");
				defaultColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
				defaultColumn.AppearanceCell.Options.UseTextOptions = true;
				defaultColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				defaultColumn.DisplayFormat.FormatString = "c2";
				gridBandPaymentEthics.Columns.Add(defaultColumn);
				GridViewPaymentEthics.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("DateForPayment", "fällig am");
				defaultColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
				defaultColumn.DisplayFormat.FormatString = "dd.MM.yyyy";
				gridBandPayments.Columns.Add(defaultColumn);
				GridViewPayments.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("DateForPayment", "fällig am");
				defaultColumn.DisplayFormat.FormatString = "dd.MM.yyyy";
				defaultColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
				gridBandPaymentEthics.Columns.Add(defaultColumn);
				GridViewPaymentEthics.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("DateOfPayment", "Zahlungsdatum");
				defaultColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
				defaultColumn.DisplayFormat.FormatString = "dd.MM.yyyy";
				gridBandPaymentEthics.Columns.Add(defaultColumn);
				GridViewPaymentEthics.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("PaymentDays", "Nettotage", bVisible: false, 80);
				gridBandPaymentEthics.Columns.Add(defaultColumn);
				GridViewPaymentEthics.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("PaymentDiscountDays", "Skontotage", bVisible: false, 80);
				gridBandPaymentEthics.Columns.Add(defaultColumn);
				GridViewPaymentEthics.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("PaymentDiscount", "Skonto %", bVisible: false, 80);
				gridBandPaymentEthics.Columns.Add(defaultColumn);
				GridViewPaymentEthics.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("CorrectedNoOfOverdueNotices", "Anzahl Mahnungen", bVisible: false, 80);
				gridBandPaymentEthics.Columns.Add(defaultColumn);
				GridViewPaymentEthics.Columns.Add(defaultColumn);
				defaultColumn = AppRoutines.GetDefaultColumn("CorrectedOverdueDays", "Tage zu spät", bVisible: false, 80);
				gridBandPaymentEthics.Columns.Add(defaultColumn);
				GridViewPaymentEthics.Columns.Add(defaultColumn);
				// The check box column is the only editable one here. Its repository item is
				// created on grdPayments, typed to match mdtPayments by GenerateItem, and sized
				// one image wide plus 2 pixels. Clicking it starts checkEdit_Click.
				defaultColumn = AppRoutines.GetDefaultColumn("ShowPayment", "", bVisible: true, 22);
				defaultColumn.OptionsColumn.AllowEdit = true;
				RepositoryItemCheckEdit repositoryItemCheckEdit = grdPayments.RepositoryItems.Add("CheckEdit") as RepositoryItemCheckEdit;
				GenerateItem(ref repositoryItemCheckEdit, "grdPayments", defaultColumn.FieldName, 16);
				defaultColumn.ToolTip = "Zahlung buchen";
				defaultColumn.ColumnEdit = repositoryItemCheckEdit;
				defaultColumn.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
				gridBandPayments.Columns.Add(defaultColumn);
				GridViewPayments.Columns.Add(defaultColumn);
				// Each view receives its band only after the band's columns are filled.
				DevExpress.XtraGrid.Views.BandedGrid.GridBand[] value = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand[1]
				{
					gridBandAppointments
				};
				GridViewAppointments.Bands.AddRange(value);
				value = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand[1]
				{
					gridBandHistory
				};
				GridViewHistory.Bands.AddRange(value);
				value = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand[1]
				{
					gridBandOffers
				};
				GridViewOffers.Bands.AddRange(value);
				value = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand[1]
				{
					gridBandOrders
				};
				GridViewOrders.Bands.AddRange(value);
				value = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand[1]
				{
					gridBandPayments
				};
				GridViewPayments.Bands.AddRange(value);
				value = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand[1]
				{
					gridBandPaymentEthics
				};
				GridViewPaymentEthics.Bands.AddRange(value);
				// When enabled, each grid reloads a stored layout from a per-user file named
				// grid_form_user.xml under AppPath\Layout. For grdOffers and user 7 that is
				// "grdOffers_frmAdressSalesInfo_7.xml".
				if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
				{
					AppRoutines.ReloadGridLayout(grdAppointments, mclsAppSettings.UserId, AppSettings.AppPath + "\\Layout\\" + grdAppointments.Name + "_" + Name + "_" + mclsAppSettings.UserId + ".xml");
					AppRoutines.ReloadGridLayout(grdHistory, mclsAppSettings.UserId, AppSettings.AppPath + "\\Layout\\" + grdHistory.Name + "_" + Name + "_" + mclsAppSettings.UserId + ".xml");
					AppRoutines.ReloadGridLayout(grdOffers, mclsAppSettings.UserId, AppSettings.AppPath + "\\Layout\\" + grdOffers.Name + "_" + Name + "_" + mclsAppSettings.UserId + ".xml");
					AppRoutines.ReloadGridLayout(grdOrders, mclsAppSettings.UserId, AppSettings.AppPath + "\\Layout\\" + grdOrders.Name + "_" + Name + "_" + mclsAppSettings.UserId + ".xml");
					AppRoutines.ReloadGridLayout(grdPayments, mclsAppSettings.UserId, AppSettings.AppPath + "\\Layout\\" + grdPayments.Name + "_" + Name + "_" + mclsAppSettings.UserId + ".xml");
					AppRoutines.ReloadGridLayout(grdPaymentEthics, mclsAppSettings.UserId, AppSettings.AppPath + "\\Layout\\" + grdPaymentEthics.Name + "_" + Name + "_" + mclsAppSettings.UserId + ".xml");
				}
			}
			catch (Exception e)
			{
				mclsAppSettings.ExHandler.ShowException(e);
			}
		}

		/// <summary>
		/// Sets the check box's checked and unchecked values to 1 and 0 in the same integer type as
		/// the field in mdtPayments, so the editor's values match the stored values. Other types
		/// keep the item's defaults. The Tag stores the grid name and the Name becomes "rep_" plus
		/// the field; checkEdit_Click uses both to find the grid and pick the action.
		/// </summary>
		private void GenerateItem(ref RepositoryItemCheckEdit checkEdit1, string gridName, string fieldName, int imageIndex)
		{
			switch (mdtPayments.Columns[fieldName].DataType.ToString())
			{
			case "System.Int32":
				checkEdit1.ValueUnchecked = 0;
				checkEdit1.ValueChecked = 1;
				break;
			case "System.Int64":
				checkEdit1.ValueUnchecked = 0L;
				checkEdit1.ValueChecked = 1L;
				break;
			case "System.UInt32":
				checkEdit1.ValueUnchecked = 0u;
				checkEdit1.ValueChecked = 1u;
				break;
			case "System.UInt64":
				checkEdit1.ValueUnchecked = 0uL;
				checkEdit1.ValueChecked = 1uL;
				break;
			}
			checkEdit1.Name = "rep_" + fieldName;
			checkEdit1.Tag = gridName;
			checkEdit1.PictureChecked = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, imageIndex);
			checkEdit1.PictureUnchecked = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
			checkEdit1.AllowGrayed = false;
			checkEdit1.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
			checkEdit1.Click += checkEdit_Click;
		}

		/// <summary>
		/// Creates and places every control in a nested layout: address panel, then appointment and
		/// activity panels side by side, the order/offer tabs, the payment tabs and the button
		/// panel, separated by splitters. The radio groups start at 1 and the grids' double-clicks,
		/// buttons and links are wired here. KeyPreview lets frmSalesInfo_KeyDown see keys before
		/// the focused control does.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DevExpress.Utils.SuperToolTip superToolTip = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem = new DevExpress.Utils.ToolTipTitleItem();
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
			DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
			this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
			this.ptxtCompanyAdress = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.grdHistory = new DevExpress.XtraGrid.GridControl();
			this.GridViewHistory = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
			this.btnShowDirectory = new DevExpress.XtraEditors.SimpleButton();
			this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
			this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
			this.radioGroupHistory = new DevExpress.XtraEditors.RadioGroup();
			this.lblHistoryCount = new System.Windows.Forms.Label();
			this.btnPrint2 = new DevExpress.XtraEditors.SimpleButton();
			this.btnAdd1 = new DevExpress.XtraEditors.SimpleButton();
			this.label2 = new System.Windows.Forms.Label();
			this.grdAppointments = new DevExpress.XtraGrid.GridControl();
			this.GridViewAppointments = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
			this.radioGroupAppointments = new DevExpress.XtraEditors.RadioGroup();
			this.lblAppointmentCount = new System.Windows.Forms.Label();
			this.lnkHomepage = new System.Windows.Forms.LinkLabel();
			this.lnkPhone = new System.Windows.Forms.LinkLabel();
			this.lnkSendEmail = new System.Windows.Forms.LinkLabel();
			this.ptxtPhone = new ZallaFen.Controls.IO.SDTextBox();
			this.ptxtEmail = new ZallaFen.Controls.IO.SDTextBox();
			this.TabControlOrderOffer = new DevExpress.XtraTab.XtraTabControl();
			this.TabPageOrders = new DevExpress.XtraTab.XtraTabPage();
			this.lblOrdersSum = new System.Windows.Forms.Label();
			this.grdOrders = new DevExpress.XtraGrid.GridControl();
			this.GridViewOrders = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
			this.TabPageOffers = new DevExpress.XtraTab.XtraTabPage();
			this.grdOffers = new DevExpress.XtraGrid.GridControl();
			this.GridViewOffers = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
			this.lblOffersSum = new System.Windows.Forms.Label();
			this.lblPossibilityOffers = new System.Windows.Forms.Label();
			this.TabPayments = new DevExpress.XtraTab.XtraTabControl();
			this.TabPageOpenPayments = new DevExpress.XtraTab.XtraTabPage();
			this.grdPayments = new DevExpress.XtraGrid.GridControl();
			this.GridViewPayments = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
			this.lblPayments = new System.Windows.Forms.Label();
			this.TabPagePaymentEthics = new DevExpress.XtraTab.XtraTabPage();
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.lblPaymentRecords = new System.Windows.Forms.Label();
			this.lblPaymentDays = new System.Windows.Forms.Label();
			this.lblOverdueNotices = new System.Windows.Forms.Label();
			this.lblPaymentSum = new System.Windows.Forms.Label();
			this.grdPaymentEthics = new DevExpress.XtraGrid.GridControl();
			this.GridViewPaymentEthics = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
			this.gridBandAppointments = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
			this.gridBandHistory = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
			this.gridBandOffers = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
			this.gridBandOrders = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
			this.gridBandPayments = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
			this.gridBandPaymentEthics = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
			this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
			this.btnRefresh = new DevExpress.XtraEditors.SimpleButton();
			this.btnContacts = new DevExpress.XtraEditors.SimpleButton();
			this.ButtonPanel = new DevExpress.XtraEditors.PanelControl();
			this.ActivitiesPanel = new DevExpress.XtraEditors.PanelControl();
			this.AppointmentPanel = new DevExpress.XtraEditors.PanelControl();
			this.AdressPanel = new DevExpress.XtraEditors.PanelControl();
			this.BaseLayoutControl = new DevExpress.XtraLayout.LayoutControl();
			this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
			this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
			this.splitterItem2 = new DevExpress.XtraLayout.SplitterItem();
			this.splitterItem3 = new DevExpress.XtraLayout.SplitterItem();
			this.ptxtCompanyAdress.Properties.BeginInit();
			this.grdHistory.BeginInit();
			this.GridViewHistory.BeginInit();
			this.radioGroupHistory.Properties.BeginInit();
			this.grdAppointments.BeginInit();
			this.GridViewAppointments.BeginInit();
			this.radioGroupAppointments.Properties.BeginInit();
			this.ptxtPhone.Properties.BeginInit();
			this.ptxtEmail.Properties.BeginInit();
			this.TabControlOrderOffer.BeginInit();
			this.TabControlOrderOffer.SuspendLayout();
			this.TabPageOrders.SuspendLayout();
			this.grdOrders.BeginInit();
			this.GridViewOrders.BeginInit();
			this.TabPageOffers.SuspendLayout();
			this.grdOffers.BeginInit();
			this.GridViewOffers.BeginInit();
			this.TabPayments.BeginInit();
			this.TabPayments.SuspendLayout();
			this.TabPageOpenPayments.SuspendLayout();
			this.grdPayments.BeginInit();
			this.GridViewPayments.BeginInit();
			this.TabPagePaymentEthics.SuspendLayout();
			this.tableLayoutPanel.SuspendLayout();
			this.grdPaymentEthics.BeginInit();
			this.GridViewPaymentEthics.BeginInit();
			this.ButtonPanel.BeginInit();
			this.ButtonPanel.SuspendLayout();
			this.ActivitiesPanel.BeginInit();
			this.ActivitiesPanel.SuspendLayout();
			this.AppointmentPanel.BeginInit();
			this.AppointmentPanel.SuspendLayout();
			this.AdressPanel.BeginInit();
			this.AdressPanel.SuspendLayout();
			this.BaseLayoutControl.BeginInit();
			this.BaseLayoutControl.SuspendLayout();
			this.layoutControlGroup1.BeginInit();
			this.layoutControlItem1.BeginInit();
			this.layoutControlItem5.BeginInit();
			this.layoutControlItem6.BeginInit();
			this.layoutControlItem3.BeginInit();
			this.layoutControlGroup2.BeginInit();
			this.layoutControlItem2.BeginInit();
			this.layoutControlItem4.BeginInit();
			this.splitterItem1.BeginInit();
			this.splitterItem2.BeginInit();
			this.splitterItem3.BeginInit();
			base.SuspendLayout();
			this.btnCheck.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnCheck.Location = new System.Drawing.Point(745, 4);
			this.btnCheck.Name = "btnCheck";
			this.btnCheck.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem.Text = "Übernehmen";
			superToolTip.Items.Add(toolTipTitleItem);
			this.btnCheck.SuperTip = superToolTip;
			this.btnCheck.TabIndex = 11;
			this.btnCheck.Click += new System.EventHandler(btnCheck_Click);
			this.ptxtCompanyAdress.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.ptxtCompanyAdress.AutoScrollBar = true;
			this.ptxtCompanyAdress.DataField = "";
			this.ptxtCompanyAdress.Location = new System.Drawing.Point(5, 5);
			this.ptxtCompanyAdress.MaxLength = 0;
			this.ptxtCompanyAdress.Name = "ptxtCompanyAdress";
			this.ptxtCompanyAdress.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtCompanyAdress.Properties.ScrollBars = ScrollBars.None;
			this.ptxtCompanyAdress.Size = new System.Drawing.Size(590, 83);
			this.ptxtCompanyAdress.TabIndex = 33;
			this.ptxtCompanyAdress.TypeCode = 0;
			this.ptxtCompanyAdress.UseParentFont = true;
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(7, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(63, 13);
			this.label1.TabIndex = 34;
			this.label1.Text = "Aktivitäten:";
			this.grdHistory.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.grdHistory.Location = new System.Drawing.Point(5, 35);
			this.grdHistory.MainView = this.GridViewHistory;
			this.grdHistory.Name = "grdHistory";
			this.grdHistory.Size = new System.Drawing.Size(371, 149);
			this.grdHistory.TabIndex = 35;
			this.grdHistory.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[1]
			{
				this.GridViewHistory
			});
			this.grdHistory.DoubleClick += new System.EventHandler(grdHistory_DoubleClick);
			this.GridViewHistory.Appearance.Row.Options.UseFont = true;
			this.GridViewHistory.GridControl = this.grdHistory;
			this.GridViewHistory.Name = "GridViewHistory";
			this.GridViewHistory.OptionsMenu.ShowGroupSummaryEditorItem = true;
			this.GridViewHistory.OptionsView.ShowBands = false;
			this.GridViewHistory.OptionsView.ShowGroupPanel = false;
			this.btnShowDirectory.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnShowDirectory.Location = new System.Drawing.Point(775, 3);
			this.btnShowDirectory.Name = "btnShowDirectory";
			this.btnShowDirectory.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem2.Text = "Dateipfad anzeigen";
			superToolTip2.Items.Add(toolTipTitleItem2);
			this.btnShowDirectory.SuperTip = superToolTip2;
			this.btnShowDirectory.TabIndex = 2818;
			this.btnShowDirectory.MouseDown += new System.Windows.Forms.MouseEventHandler(btnShowDirectory_MouseDown);
			this.btnPrint.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnPrint.Location = new System.Drawing.Point(355, 8);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem3.Text = "Aktivitäten drucken";
			superToolTip3.Items.Add(toolTipTitleItem3);
			this.btnPrint.SuperTip = superToolTip3;
			this.btnPrint.TabIndex = 54;
			this.btnPrint.Click += new System.EventHandler(btnPrint_Click);
			this.btnAdd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnAdd.Location = new System.Drawing.Point(329, 8);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem4.Text = "Aktivität hinzufügen";
			superToolTip4.Items.Add(toolTipTitleItem4);
			this.btnAdd.SuperTip = superToolTip4;
			this.btnAdd.TabIndex = 38;
			this.btnAdd.Click += new System.EventHandler(btnAdd_Click);
			this.radioGroupHistory.EditValue = 1;
			this.radioGroupHistory.Location = new System.Drawing.Point(87, 7);
			this.radioGroupHistory.Name = "radioGroupHistory";
			this.radioGroupHistory.Properties.Appearance.Options.UseFont = true;
			this.radioGroupHistory.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[2]
			{
				new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "  alle"),
				new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "  nur offen")
			});
			this.radioGroupHistory.Size = new System.Drawing.Size(175, 21);
			this.radioGroupHistory.TabIndex = 37;
			this.radioGroupHistory.SelectedIndexChanged += new System.EventHandler(radioGroupHistory_SelectedIndexChanged);
			this.lblHistoryCount.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.lblHistoryCount.Location = new System.Drawing.Point(263, 10);
			this.lblHistoryCount.Name = "lblHistoryCount";
			this.lblHistoryCount.Size = new System.Drawing.Size(60, 20);
			this.lblHistoryCount.TabIndex = 47;
			this.lblHistoryCount.Text = "Anzahl: ";
			this.btnPrint2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnPrint2.Location = new System.Drawing.Point(360, 10);
			this.btnPrint2.Name = "btnPrint2";
			this.btnPrint2.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem5.Text = "Termine drucken";
			superToolTip5.Items.Add(toolTipTitleItem5);
			this.btnPrint2.SuperTip = superToolTip5;
			this.btnPrint2.TabIndex = 55;
			this.btnPrint2.Click += new System.EventHandler(btnPrint2_Click);
			this.btnAdd1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnAdd1.Location = new System.Drawing.Point(334, 10);
			this.btnAdd1.Name = "btnAdd1";
			this.btnAdd1.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem6.Text = "Termin hinzufügen";
			superToolTip6.Items.Add(toolTipTitleItem6);
			this.btnAdd1.SuperTip = superToolTip6;
			this.btnAdd1.TabIndex = 39;
			this.btnAdd1.Click += new System.EventHandler(btnAdd1_Click);
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(5, 14);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(49, 13);
			this.label2.TabIndex = 38;
			this.label2.Text = "Termine:";
			this.grdAppointments.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.grdAppointments.Location = new System.Drawing.Point(5, 37);
			this.grdAppointments.MainView = this.GridViewAppointments;
			this.grdAppointments.Name = "grdAppointments";
			this.grdAppointments.Size = new System.Drawing.Size(375, 149);
			this.grdAppointments.TabIndex = 39;
			this.grdAppointments.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[1]
			{
				this.GridViewAppointments
			});
			this.grdAppointments.DoubleClick += new System.EventHandler(grdAppointments_DoubleClick);
			this.GridViewAppointments.Appearance.Row.Options.UseFont = true;
			this.GridViewAppointments.GridControl = this.grdAppointments;
			this.GridViewAppointments.Name = "GridViewAppointments";
			this.GridViewAppointments.OptionsMenu.ShowGroupSummaryEditorItem = true;
			this.GridViewAppointments.OptionsView.ShowBands = false;
			this.GridViewAppointments.OptionsView.ShowGroupPanel = false;
			this.radioGroupAppointments.EditValue = 1;
			this.radioGroupAppointments.Location = new System.Drawing.Point(68, 8);
			this.radioGroupAppointments.Name = "radioGroupAppointments";
			this.radioGroupAppointments.Properties.Appearance.Options.UseFont = true;
			this.radioGroupAppointments.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[2]
			{
				new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "  alle"),
				new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "  nur offen")
			});
			this.radioGroupAppointments.Size = new System.Drawing.Size(175, 22);
			this.radioGroupAppointments.TabIndex = 40;
			this.radioGroupAppointments.SelectedIndexChanged += new System.EventHandler(radioGroupAppointments_SelectedIndexChanged);
			this.lblAppointmentCount.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.lblAppointmentCount.Location = new System.Drawing.Point(245, 12);
			this.lblAppointmentCount.Name = "lblAppointmentCount";
			this.lblAppointmentCount.Size = new System.Drawing.Size(83, 20);
			this.lblAppointmentCount.TabIndex = 48;
			this.lblAppointmentCount.Text = "Anzahl: ";
			this.lnkHomepage.ActiveLinkColor = System.Drawing.Color.DarkBlue;
			this.lnkHomepage.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.lnkHomepage.AutoSize = true;
			this.lnkHomepage.Location = new System.Drawing.Point(716, 49);
			this.lnkHomepage.Name = "lnkHomepage";
			this.lnkHomepage.Size = new System.Drawing.Size(70, 13);
			this.lnkHomepage.TabIndex = 120;
			this.lnkHomepage.TabStop = true;
			this.lnkHomepage.Text = "Homepage...";
			this.lnkHomepage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkHomepage_LinkClicked);
			this.lnkPhone.ActiveLinkColor = System.Drawing.Color.DarkBlue;
			this.lnkPhone.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.lnkPhone.AutoSize = true;
			this.lnkPhone.Location = new System.Drawing.Point(608, 7);
			this.lnkPhone.Name = "lnkPhone";
			this.lnkPhone.Size = new System.Drawing.Size(99, 13);
			this.lnkPhone.TabIndex = 119;
			this.lnkPhone.TabStop = true;
			this.lnkPhone.Text = "Nummer anrufen...";
			this.lnkPhone.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkPhone_LinkClicked);
			this.lnkSendEmail.ActiveLinkColor = System.Drawing.Color.DarkBlue;
			this.lnkSendEmail.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.lnkSendEmail.AutoSize = true;
			this.lnkSendEmail.Location = new System.Drawing.Point(608, 49);
			this.lnkSendEmail.Name = "lnkSendEmail";
			this.lnkSendEmail.Size = new System.Drawing.Size(81, 13);
			this.lnkSendEmail.TabIndex = 118;
			this.lnkSendEmail.TabStop = true;
			this.lnkSendEmail.Text = "Email senden...";
			this.lnkSendEmail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkSendEmail_LinkClicked);
			this.ptxtPhone.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.ptxtPhone.DataField = "Phone";
			this.ptxtPhone.Location = new System.Drawing.Point(600, 25);
			this.ptxtPhone.MaxLength = 0;
			this.ptxtPhone.Name = "ptxtPhone";
			this.ptxtPhone.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtPhone.Size = new System.Drawing.Size(194, 20);
			this.ptxtPhone.TabIndex = 116;
			this.ptxtPhone.TypeCode = 0;
			this.ptxtPhone.UseParentFont = true;
			this.ptxtEmail.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.ptxtEmail.DataField = "Email";
			this.ptxtEmail.Location = new System.Drawing.Point(600, 68);
			this.ptxtEmail.MaxLength = 0;
			this.ptxtEmail.Name = "ptxtEmail";
			this.ptxtEmail.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtEmail.Size = new System.Drawing.Size(194, 20);
			this.ptxtEmail.TabIndex = 117;
			this.ptxtEmail.TypeCode = 0;
			this.ptxtEmail.UseParentFont = true;
			this.TabControlOrderOffer.AppearancePage.Header.Options.UseFont = true;
			this.TabControlOrderOffer.Location = new System.Drawing.Point(12, 335);
			this.TabControlOrderOffer.Name = "TabControlOrderOffer";
			this.TabControlOrderOffer.SelectedTabPage = this.TabPageOrders;
			this.TabControlOrderOffer.Size = new System.Drawing.Size(800, 166);
			this.TabControlOrderOffer.TabIndex = 48;
			this.TabControlOrderOffer.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[2]
			{
				this.TabPageOrders,
				this.TabPageOffers
			});
			this.TabPageOrders.Controls.Add(this.lblOrdersSum);
			this.TabPageOrders.Controls.Add(this.grdOrders);
			this.TabPageOrders.Name = "TabPageOrders";
			this.TabPageOrders.Size = new System.Drawing.Size(793, 137);
			this.TabPageOrders.Text = "offene Aufträge";
			this.lblOrdersSum.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.lblOrdersSum.Location = new System.Drawing.Point(615, 6);
			this.lblOrdersSum.Name = "lblOrdersSum";
			this.lblOrdersSum.Size = new System.Drawing.Size(169, 17);
			this.lblOrdersSum.TabIndex = 45;
			this.lblOrdersSum.Text = "Summe: ";
			this.grdOrders.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.grdOrders.Location = new System.Drawing.Point(3, 29);
			this.grdOrders.MainView = this.GridViewOrders;
			this.grdOrders.Name = "grdOrders";
			this.grdOrders.Size = new System.Drawing.Size(787, 105);
			this.grdOrders.TabIndex = 44;
			this.grdOrders.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[1]
			{
				this.GridViewOrders
			});
			this.grdOrders.DoubleClick += new System.EventHandler(grdOrders_DoubleClick);
			this.GridViewOrders.Appearance.Row.Options.UseFont = true;
			this.GridViewOrders.GridControl = this.grdOrders;
			this.GridViewOrders.Name = "GridViewOrders";
			this.GridViewOrders.OptionsMenu.ShowGroupSummaryEditorItem = true;
			this.GridViewOrders.OptionsView.ShowBands = false;
			this.GridViewOrders.OptionsView.ShowGroupPanel = false;
			this.TabPageOffers.Controls.Add(this.grdOffers);
			this.TabPageOffers.Controls.Add(this.lblOffersSum);
			this.TabPageOffers.Controls.Add(this.lblPossibilityOffers);
			this.TabPageOffers.Name = "TabPageOffers";
			this.TabPageOffers.Size = new System.Drawing.Size(793, 137);
			this.TabPageOffers.Text = "offene Angebote";
			this.grdOffers.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.grdOffers.Location = new System.Drawing.Point(3, 29);
			this.grdOffers.MainView = this.GridViewOffers;
			this.grdOffers.Name = "grdOffers";
			this.grdOffers.Size = new System.Drawing.Size(787, 105);
			this.grdOffers.TabIndex = 42;
			this.grdOffers.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[1]
			{
				this.GridViewOffers
			});
			this.grdOffers.DoubleClick += new System.EventHandler(grdOffers_DoubleClick);
			this.GridViewOffers.Appearance.Row.Options.UseFont = true;
			this.GridViewOffers.GridControl = this.grdOffers;
			this.GridViewOffers.Name = "GridViewOffers";
			this.GridViewOffers.OptionsMenu.ShowGroupSummaryEditorItem = true;
			this.GridViewOffers.OptionsView.ShowBands = false;
			this.GridViewOffers.OptionsView.ShowGroupPanel = false;
			this.lblOffersSum.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.lblOffersSum.Location = new System.Drawing.Point(609, 6);
			this.lblOffersSum.Name = "lblOffersSum";
			this.lblOffersSum.Size = new System.Drawing.Size(175, 18);
			this.lblOffersSum.TabIndex = 46;
			this.lblOffersSum.Text = "Summe: ";
			this.lblPossibilityOffers.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.lblPossibilityOffers.Location = new System.Drawing.Point(2, 6);
			this.lblPossibilityOffers.Name = "lblPossibilityOffers";
			this.lblPossibilityOffers.Size = new System.Drawing.Size(269, 18);
			this.lblPossibilityOffers.TabIndex = 47;
			this.lblPossibilityOffers.Text = "Erwartungswert: ";
			this.TabPayments.AppearancePage.Header.Options.UseFont = true;
			this.TabPayments.Location = new System.Drawing.Point(12, 511);
			this.TabPayments.Name = "TabPayments";
			this.TabPayments.SelectedTabPage = this.TabPageOpenPayments;
			this.TabPayments.Size = new System.Drawing.Size(800, 115);
			this.TabPayments.TabIndex = 49;
			this.TabPayments.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[2]
			{
				this.TabPageOpenPayments,
				this.TabPagePaymentEthics
			});
			this.TabPageOpenPayments.Controls.Add(this.grdPayments);
			this.TabPageOpenPayments.Controls.Add(this.lblPayments);
			this.TabPageOpenPayments.Name = "TabPageOpenPayments";
			this.TabPageOpenPayments.Size = new System.Drawing.Size(793, 86);
			this.TabPageOpenPayments.Text = "offene Zahlungen";
			this.grdPayments.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.grdPayments.Location = new System.Drawing.Point(3, 30);
			this.grdPayments.MainView = this.GridViewPayments;
			this.grdPayments.Name = "grdPayments";
			this.grdPayments.Size = new System.Drawing.Size(787, 51);
			this.grdPayments.TabIndex = 47;
			this.grdPayments.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[1]
			{
				this.GridViewPayments
			});
			this.grdPayments.DoubleClick += new System.EventHandler(grdPayments_DoubleClick);
			this.GridViewPayments.GridControl = this.grdPayments;
			this.GridViewPayments.Name = "GridViewPayments";
			this.GridViewPayments.OptionsMenu.ShowGroupSummaryEditorItem = true;
			this.GridViewPayments.OptionsView.ShowBands = false;
			this.GridViewPayments.OptionsView.ShowGroupPanel = false;
			this.lblPayments.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.lblPayments.Location = new System.Drawing.Point(612, 6);
			this.lblPayments.Name = "lblPayments";
			this.lblPayments.Size = new System.Drawing.Size(172, 19);
			this.lblPayments.TabIndex = 48;
			this.lblPayments.Text = "Summe: ";
			this.TabPagePaymentEthics.Controls.Add(this.tableLayoutPanel);
			this.TabPagePaymentEthics.Controls.Add(this.lblPaymentSum);
			this.TabPagePaymentEthics.Controls.Add(this.grdPaymentEthics);
			this.TabPagePaymentEthics.Name = "TabPagePaymentEthics";
			this.TabPagePaymentEthics.Size = new System.Drawing.Size(793, 86);
			this.TabPagePaymentEthics.Text = "Zahlungsmoral";
			this.tableLayoutPanel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.tableLayoutPanel.ColumnCount = 3;
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333f));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333f));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333f));
			this.tableLayoutPanel.Controls.Add(this.lblPaymentRecords, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.lblPaymentDays, 2, 0);
			this.tableLayoutPanel.Controls.Add(this.lblOverdueNotices, 1, 0);
			this.tableLayoutPanel.Location = new System.Drawing.Point(3, 61);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 1;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50f));
			this.tableLayoutPanel.Size = new System.Drawing.Size(787, 20);
			this.tableLayoutPanel.TabIndex = 52;
			this.lblPaymentRecords.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblPaymentRecords.Location = new System.Drawing.Point(3, 0);
			this.lblPaymentRecords.Name = "lblPaymentRecords";
			this.lblPaymentRecords.Size = new System.Drawing.Size(256, 20);
			this.lblPaymentRecords.TabIndex = 52;
			this.lblPaymentRecords.Text = "Buchungen:  ";
			this.lblPaymentDays.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblPaymentDays.Location = new System.Drawing.Point(527, 0);
			this.lblPaymentDays.Name = "lblPaymentDays";
			this.lblPaymentDays.Size = new System.Drawing.Size(257, 20);
			this.lblPaymentDays.TabIndex = 50;
			this.lblPaymentDays.Text = "Tage überzogen:  ";
			this.lblOverdueNotices.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblOverdueNotices.Location = new System.Drawing.Point(265, 0);
			this.lblOverdueNotices.Name = "lblOverdueNotices";
			this.lblOverdueNotices.Size = new System.Drawing.Size(256, 20);
			this.lblOverdueNotices.TabIndex = 49;
			this.lblOverdueNotices.Text = "Mahnungen:  ";
			this.lblPaymentSum.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.lblPaymentSum.Location = new System.Drawing.Point(660, 66);
			this.lblPaymentSum.Name = "lblPaymentSum";
			this.lblPaymentSum.Size = new System.Drawing.Size(137, 14);
			this.lblPaymentSum.TabIndex = 51;
			this.lblPaymentSum.Text = "Unterzahlung:  ";
			this.grdPaymentEthics.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.grdPaymentEthics.Location = new System.Drawing.Point(3, 3);
			this.grdPaymentEthics.MainView = this.GridViewPaymentEthics;
			this.grdPaymentEthics.Name = "grdPaymentEthics";
			this.grdPaymentEthics.Size = new System.Drawing.Size(787, 54);
			this.grdPaymentEthics.TabIndex = 48;
			this.grdPaymentEthics.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[1]
			{
				this.GridViewPaymentEthics
			});
			this.GridViewPaymentEthics.GridControl = this.grdPaymentEthics;
			this.GridViewPaymentEthics.Name = "GridViewPaymentEthics";
			this.GridViewPaymentEthics.OptionsMenu.ShowGroupSummaryEditorItem = true;
			this.GridViewPaymentEthics.OptionsView.ShowBands = false;
			this.GridViewPaymentEthics.OptionsView.ShowGroupPanel = false;
			this.gridBandAppointments.Caption = "Termine";
			this.gridBandAppointments.Name = "gridBandAppointments";
			this.gridBandAppointments.OptionsBand.AllowMove = false;
			this.gridBandHistory.Caption = "Aktivitäten";
			this.gridBandHistory.Name = "gridBandHistory";
			this.gridBandHistory.OptionsBand.AllowMove = false;
			this.gridBandOffers.Caption = "Angebote";
			this.gridBandOffers.Name = "gridBandOffers";
			this.gridBandOffers.OptionsBand.AllowMove = false;
			this.gridBandOrders.Caption = "Aufträge";
			this.gridBandOrders.Name = "gridBandOrders";
			this.gridBandOrders.OptionsBand.AllowMove = false;
			this.gridBandPayments.Caption = "Zahlungen";
			this.gridBandPayments.Name = "gridBandPayments";
			this.gridBandPayments.OptionsBand.AllowMove = false;
			this.gridBandPaymentEthics.Caption = "Zahlungsmoral";
			this.gridBandPaymentEthics.Name = "gridBandPaymentEthics";
			this.gridBandPaymentEthics.OptionsBand.AllowMove = false;
			this.toolTipController1.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(toolTipController1_GetActiveObjectInfo);
			this.btnRefresh.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnRefresh.Location = new System.Drawing.Point(679, 4);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem7.Text = "Ansicht aktualisieren";
			superToolTip7.Items.Add(toolTipTitleItem7);
			this.btnRefresh.SuperTip = superToolTip7;
			this.btnRefresh.TabIndex = 37;
			this.btnRefresh.Click += new System.EventHandler(btnRefresh_Click);
			this.btnContacts.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnContacts.Location = new System.Drawing.Point(469, 4);
			this.btnContacts.Name = "btnContacts";
			this.btnContacts.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem8.Text = "Ansprechpartner";
			superToolTip8.Items.Add(toolTipTitleItem8);
			this.btnContacts.SuperTip = superToolTip8;
			this.btnContacts.TabIndex = 38;
			this.btnContacts.Click += new System.EventHandler(btnContacts_Click);
			this.ButtonPanel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.ButtonPanel.Controls.Add(this.btnCheck);
			this.ButtonPanel.Controls.Add(this.btnContacts);
			this.ButtonPanel.Controls.Add(this.btnRefresh);
			this.ButtonPanel.Location = new System.Drawing.Point(12, 630);
			this.ButtonPanel.Name = "ButtonPanel";
			this.ButtonPanel.Size = new System.Drawing.Size(800, 51);
			this.ButtonPanel.TabIndex = 39;
			this.ActivitiesPanel.Controls.Add(this.grdHistory);
			this.ActivitiesPanel.Controls.Add(this.btnPrint);
			this.ActivitiesPanel.Controls.Add(this.label1);
			this.ActivitiesPanel.Controls.Add(this.btnAdd);
			this.ActivitiesPanel.Controls.Add(this.radioGroupHistory);
			this.ActivitiesPanel.Controls.Add(this.lblHistoryCount);
			this.ActivitiesPanel.Location = new System.Drawing.Point(419, 122);
			this.ActivitiesPanel.Name = "ActivitiesPanel";
			this.ActivitiesPanel.Size = new System.Drawing.Size(381, 191);
			this.ActivitiesPanel.TabIndex = 50;
			this.AppointmentPanel.Controls.Add(this.btnPrint2);
			this.AppointmentPanel.Controls.Add(this.grdAppointments);
			this.AppointmentPanel.Controls.Add(this.btnAdd1);
			this.AppointmentPanel.Controls.Add(this.label2);
			this.AppointmentPanel.Controls.Add(this.lblAppointmentCount);
			this.AppointmentPanel.Controls.Add(this.radioGroupAppointments);
			this.AppointmentPanel.Location = new System.Drawing.Point(24, 122);
			this.AppointmentPanel.Name = "AppointmentPanel";
			this.AppointmentPanel.Size = new System.Drawing.Size(385, 191);
			this.AppointmentPanel.TabIndex = 51;
			this.AdressPanel.Controls.Add(this.ptxtEmail);
			this.AdressPanel.Controls.Add(this.ptxtPhone);
			this.AdressPanel.Controls.Add(this.btnShowDirectory);
			this.AdressPanel.Controls.Add(this.ptxtCompanyAdress);
			this.AdressPanel.Controls.Add(this.lnkHomepage);
			this.AdressPanel.Controls.Add(this.lnkPhone);
			this.AdressPanel.Controls.Add(this.lnkSendEmail);
			this.AdressPanel.Location = new System.Drawing.Point(12, 12);
			this.AdressPanel.Name = "AdressPanel";
			this.AdressPanel.Size = new System.Drawing.Size(800, 94);
			this.AdressPanel.TabIndex = 52;
			this.BaseLayoutControl.Controls.Add(this.TabControlOrderOffer);
			this.BaseLayoutControl.Controls.Add(this.TabPayments);
			this.BaseLayoutControl.Controls.Add(this.AdressPanel);
			this.BaseLayoutControl.Controls.Add(this.ActivitiesPanel);
			this.BaseLayoutControl.Controls.Add(this.AppointmentPanel);
			this.BaseLayoutControl.Controls.Add(this.ButtonPanel);
			this.BaseLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.BaseLayoutControl.Location = new System.Drawing.Point(0, 0);
			this.BaseLayoutControl.Name = "BaseLayoutControl";
			this.BaseLayoutControl.Root = this.layoutControlGroup1;
			this.BaseLayoutControl.Size = new System.Drawing.Size(824, 693);
			this.BaseLayoutControl.TabIndex = 53;
			this.BaseLayoutControl.Text = "LayoutControl";
			this.layoutControlGroup1.CustomizationFormText = "GesamtLayout";
			this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[7]
			{
				this.layoutControlItem1,
				this.layoutControlItem5,
				this.layoutControlItem6,
				this.layoutControlItem3,
				this.layoutControlGroup2,
				this.splitterItem2,
				this.splitterItem3
			});
			this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup1.Name = "Root";
			this.layoutControlGroup1.Size = new System.Drawing.Size(824, 693);
			this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlGroup1.Text = "Root";
			this.layoutControlGroup1.TextVisible = false;
			this.layoutControlItem1.Control = this.AdressPanel;
			this.layoutControlItem1.CustomizationFormText = "AdressPanel";
			this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem1.MaxSize = new System.Drawing.Size(0, 98);
			this.layoutControlItem1.MinSize = new System.Drawing.Size(104, 98);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new System.Drawing.Size(804, 98);
			this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem1.Text = "AdressPanel";
			this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem1.TextToControlDistance = 0;
			this.layoutControlItem1.TextVisible = false;
			this.layoutControlItem5.Control = this.TabControlOrderOffer;
			this.layoutControlItem5.CustomizationFormText = "TabControlOrderOffer";
			this.layoutControlItem5.Location = new System.Drawing.Point(0, 323);
			this.layoutControlItem5.Name = "layoutControlItem5";
			this.layoutControlItem5.Size = new System.Drawing.Size(804, 170);
			this.layoutControlItem5.Text = "TabControlOrderOffer";
			this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem5.TextToControlDistance = 0;
			this.layoutControlItem5.TextVisible = false;
			this.layoutControlItem6.Control = this.TabPayments;
			this.layoutControlItem6.CustomizationFormText = "TabPayments";
			this.layoutControlItem6.Location = new System.Drawing.Point(0, 499);
			this.layoutControlItem6.Name = "layoutControlItem6";
			this.layoutControlItem6.Size = new System.Drawing.Size(804, 119);
			this.layoutControlItem6.Text = "TabPayments";
			this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem6.TextToControlDistance = 0;
			this.layoutControlItem6.TextVisible = false;
			this.layoutControlItem3.Control = this.ButtonPanel;
			this.layoutControlItem3.CustomizationFormText = "ButtonPanel";
			this.layoutControlItem3.Location = new System.Drawing.Point(0, 618);
			this.layoutControlItem3.MaxSize = new System.Drawing.Size(0, 55);
			this.layoutControlItem3.MinSize = new System.Drawing.Size(104, 55);
			this.layoutControlItem3.Name = "layoutControlItem3";
			this.layoutControlItem3.Size = new System.Drawing.Size(804, 55);
			this.layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem3.Text = "ButtonPanel";
			this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem3.TextToControlDistance = 0;
			this.layoutControlItem3.TextVisible = false;
			this.layoutControlGroup2.CustomizationFormText = "LayoutControlGruppe";
			this.layoutControlGroup2.DefaultLayoutType = DevExpress.XtraLayout.Utils.LayoutType.Horizontal;
			this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[3]
			{
				this.layoutControlItem2,
				this.layoutControlItem4,
				this.splitterItem1
			});
			this.layoutControlGroup2.Location = new System.Drawing.Point(0, 98);
			this.layoutControlGroup2.Name = "layoutControlGroup2";
			this.layoutControlGroup2.Size = new System.Drawing.Size(804, 219);
			this.layoutControlGroup2.Text = "LayoutControlGruppe";
			this.layoutControlGroup2.TextVisible = false;
			this.layoutControlItem2.Control = this.AppointmentPanel;
			this.layoutControlItem2.CustomizationFormText = "AppointmentPanel";
			this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem2.Name = "layoutControlItem2";
			this.layoutControlItem2.Size = new System.Drawing.Size(389, 195);
			this.layoutControlItem2.Text = "AppointmentPanel";
			this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem2.TextToControlDistance = 0;
			this.layoutControlItem2.TextVisible = false;
			this.layoutControlItem4.Control = this.ActivitiesPanel;
			this.layoutControlItem4.CustomizationFormText = "ActivitiesPanel";
			this.layoutControlItem4.Location = new System.Drawing.Point(395, 0);
			this.layoutControlItem4.Name = "layoutControlItem4";
			this.layoutControlItem4.Size = new System.Drawing.Size(385, 195);
			this.layoutControlItem4.Text = "ActivitiesPanel";
			this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem4.TextToControlDistance = 0;
			this.layoutControlItem4.TextVisible = false;
			this.splitterItem1.AllowHotTrack = true;
			this.splitterItem1.CustomizationFormText = "splitterItem1";
			this.splitterItem1.Location = new System.Drawing.Point(389, 0);
			this.splitterItem1.Name = "splitterItem1";
			this.splitterItem1.Size = new System.Drawing.Size(6, 195);
			this.splitterItem2.AllowHotTrack = true;
			this.splitterItem2.CustomizationFormText = "splitterItem2";
			this.splitterItem2.Location = new System.Drawing.Point(0, 493);
			this.splitterItem2.Name = "splitterItem2";
			this.splitterItem2.Size = new System.Drawing.Size(804, 6);
			this.splitterItem3.AllowHotTrack = true;
			this.splitterItem3.CustomizationFormText = "splitterItem3";
			this.splitterItem3.Location = new System.Drawing.Point(0, 317);
			this.splitterItem3.Name = "splitterItem3";
			this.splitterItem3.Size = new System.Drawing.Size(804, 6);
			base.ClientSize = new System.Drawing.Size(824, 693);
			base.Controls.Add(this.BaseLayoutControl);
			base.KeyPreview = true;
			base.LookAndFeel.SkinName = "The Asphalt World";
			this.MinimumSize = new System.Drawing.Size(416, 173);
			base.Name = "frmAdressSalesInfo";
			base.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Adresse CRM Info";
			this.Load += new System.EventHandler(frmSalesInfo_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(frmSalesInfo_HelpRequested);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(frmSalesInfo_KeyDown);
			this.ptxtCompanyAdress.Properties.EndInit();
			this.grdHistory.EndInit();
			this.GridViewHistory.EndInit();
			this.radioGroupHistory.Properties.EndInit();
			this.grdAppointments.EndInit();
			this.GridViewAppointments.EndInit();
			this.radioGroupAppointments.Properties.EndInit();
			this.ptxtPhone.Properties.EndInit();
			this.ptxtEmail.Properties.EndInit();
			this.TabControlOrderOffer.EndInit();
			this.TabControlOrderOffer.ResumeLayout(false);
			this.TabPageOrders.ResumeLayout(false);
			this.grdOrders.EndInit();
			this.GridViewOrders.EndInit();
			this.TabPageOffers.ResumeLayout(false);
			this.grdOffers.EndInit();
			this.GridViewOffers.EndInit();
			this.TabPayments.EndInit();
			this.TabPayments.ResumeLayout(false);
			this.TabPageOpenPayments.ResumeLayout(false);
			this.grdPayments.EndInit();
			this.GridViewPayments.EndInit();
			this.TabPagePaymentEthics.ResumeLayout(false);
			this.tableLayoutPanel.ResumeLayout(false);
			this.grdPaymentEthics.EndInit();
			this.GridViewPaymentEthics.EndInit();
			this.ButtonPanel.EndInit();
			this.ButtonPanel.ResumeLayout(false);
			this.ActivitiesPanel.EndInit();
			this.ActivitiesPanel.ResumeLayout(false);
			this.ActivitiesPanel.PerformLayout();
			this.AppointmentPanel.EndInit();
			this.AppointmentPanel.ResumeLayout(false);
			this.AppointmentPanel.PerformLayout();
			this.AdressPanel.EndInit();
			this.AdressPanel.ResumeLayout(false);
			this.AdressPanel.PerformLayout();
			this.BaseLayoutControl.EndInit();
			this.BaseLayoutControl.ResumeLayout(false);
			this.layoutControlGroup1.EndInit();
			this.layoutControlItem1.EndInit();
			this.layoutControlItem5.EndInit();
			this.layoutControlItem6.EndInit();
			this.layoutControlItem3.EndInit();
			this.layoutControlGroup2.EndInit();
			this.layoutControlItem2.EndInit();
			this.layoutControlItem4.EndInit();
			this.splitterItem1.EndInit();
			this.splitterItem2.EndInit();
			this.splitterItem3.EndInit();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Creates the record helpers from the settings connection and gives every grid a standard
		/// context menu. It then runs FillTables, SetupGrid and RecordDisplay in that order: tables
		/// first, columns second, binding last. Any exception is shown and leaves the form only
		/// partly filled.
		/// </summary>
		private void frmSalesInfo_Load(object sender, EventArgs e)
		{
			try
			{
				mclsHistory = new Adress_History(mclsAppSettings.Connection);
				mclsAppointments = new Appointments(mclsAppSettings.Connection);
				mclsDocs = new DocsMerchandise(mclsAppSettings.Connection, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
				mclsVouchers = new Vouchers(mclsAppSettings.Connection);
				grdAppointments.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard", false, true, true, true);
				grdHistory.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard", false, true, true, true);
				grdOffers.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard", false, true, true, true);
				grdOrders.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard", false, true, true, true);
				grdPayments.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard", false, true, true, true);
				grdPaymentEthics.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard", false, true, true, true);
				// Must follow the menu assignments above, because it inserts items into the menus
				// of grdAppointments and grdHistory.
				ExtendContextMenues();
				grdOffers.ToolTipController = toolTipController1;
				grdOffers.ToolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
				FillTables();
				SetupGrid();
				RecordDisplay();
				// The address, e-mail and phone boxes are switched out of edit mode; the form only
				// displays them.
				ScreenHandler.SetEditMode(ptxtCompanyAdress, false, true);
				ScreenHandler.SetEditMode(ptxtEmail, false, true);
				ScreenHandler.SetEditMode(ptxtPhone, false, true);
				RestoreAllSplitter();
				SDLayoutHelper.SetupLayoutControl(BaseLayoutControl, new SDLayoutHelper.LayoutHelperItem(AppSettings.AppPath, mclsAppSettings.UserId, ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 56)));
				mclsAppSettings.IndivAfterOpen(this, true);
			}
			catch (Exception e2)
			{
				mclsAppSettings.ExHandler.ShowException(e2);
			}
		}

		/// <summary>
		/// Handles a click on the payment check box. The sender may be the in-place CheckEdit or
		/// the repository item. The grid is found either as the editor's parent or by the grid name
		/// stored in the item's Tag, searched through all child controls.
		/// </summary>
		private void checkEdit_Click(object sender, EventArgs e)
		{
			try
			{
				string text = "";
				CheckEdit checkEdit = null;
				RepositoryItemCheckEdit repositoryItemCheckEdit = null;
				GridControl gridControl = null;
				switch (sender.GetType().Name)
				{
				case "CheckEdit":
					checkEdit = (CheckEdit)sender;
					break;
				case "RepositoryItemCheckEdit":
					repositoryItemCheckEdit = (RepositoryItemCheckEdit)sender;
					break;
				}
				if (repositoryItemCheckEdit == null)
				{
					gridControl = (GridControl)checkEdit.Parent;
				}
				else
				{
					string gridName = DataHandler.CString(repositoryItemCheckEdit.Tag);
					Control[] foundControls = Controls.Find(gridName, searchAllChildren: true);
					if (foundControls.Length > 0)
					{
						gridControl = (GridControl)foundControls[0];
					}
				}
				DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView advBandedGridView = (DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)gridControl.MainView;
				// The focused row's IdAdress is read into mclsAdress. The payments query only
				// returns rows of the shown address, so this reloads the same address. A row
				// without an address ends the handler.
				text = DataHandler.CString(advBandedGridView.GetFocusedRowCellValue("IdAdress"));
				if (string.IsNullOrEmpty(text))
				{
					return;
				}
				mclsAdress.Read(text);
				if (repositoryItemCheckEdit == null && checkEdit.Tag != null && checkEdit.Tag is RepositoryItemCheckEdit)
				{
					repositoryItemCheckEdit = (RepositoryItemCheckEdit)checkEdit.Tag;
				}
				// Only the ShowPayment item acts. It loads the focused voucher, switches it to
				// edit mode, and sets today as payment date when none is set, before the payment
				// dialog opens.
				if (repositoryItemCheckEdit.Name == "rep_ShowPayment")
				{
					string id = DataHandler.CString(advBandedGridView.GetFocusedRowCellValue("IdAuto"));
					mclsVouchers.Read(id);
					mclsVouchers.Edit();
					if (mclsVouchers.DateOfPayment.ToString() == "")
					{
						mclsVouchers.DateOfPayment = DateTime.Now;
					}
					bool mbRecordUpdated = false;
					using (frmVouchersPayment frmVouchersPayment2 = new frmVouchersPayment(mclsAppSettings, mclsVouchers))
					{
						frmVouchersPayment2.ShowDialog();
						mbRecordUpdated = frmVouchersPayment2.mbRecordUpdated;
						_ = frmVouchersPayment2.mbVoucherGenerated;
					}
					// After a saved payment, everything except documents is reloaded and both
					// payment grids are rebound, so the paid voucher leaves the open list.
					if (mbRecordUpdated)
					{
						FillTables(bUseDocs: false);
						FillGridPayments();
						FillGridPaymentEthics();
					}
				}
			}
			catch (Exception e2)
			{
				mclsAppSettings.ExHandler.ShowException(e2);
			}
		}

		/// <summary>
		/// Supplies a tooltip only over probability cells of the offers grid, and only when no
		/// other source has set one. The text pairs the percentage and net sum with their product:
		/// 40 % of 1000 shows 400.
		/// </summary>
		private void toolTipController1_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
		{
			try
			{
				if (e.Info == null && e.SelectedControl == grdOffers)
				{
					DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView advBandedGridView = grdOffers.FocusedView as DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView;
					DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo gridHitInfo = advBandedGridView.CalcHitInfo(e.ControlMousePosition);
					if (gridHitInfo.InRowCell && gridHitInfo.Column.FieldName == "Probability")
					{
						double probability = DataHandler.CDouble(advBandedGridView.GetRowCellValue(gridHitInfo.RowHandle, gridHitInfo.Column));
						double sumNet = DataHandler.CDouble(advBandedGridView.GetRowCellValue(gridHitInfo.RowHandle, "SumNet"));
						string toolTipText = DataHandler.CInt(probability) + " % von " + DataHandler.FormatPrice(sumNet, 2) + " " + mclsAppSettings.IniValues.CurrencySymbol1 + "   -->   " + DataHandler.FormatPrice(sumNet * probability / 100.0, 2) + " " + mclsAppSettings.IniValues.CurrencySymbol1;
						e.Info = new DevExpress.Utils.ToolTipControlInfo(gridHitInfo.Column, toolTipText, "Auftragswahrscheinlichkeit");
					}
				}
			}
			catch (Exception e2)
			{
				mclsAppSettings.ExHandler.ShowException(e2);
			}
		}

		private void btnPrint_Click(object sender, EventArgs e)
		{
			PrintActivities(bPreview: true);
		}

		private void btnPrint2_Click(object sender, EventArgs e)
		{
			PrintAppointments(bPreview: true);
		}

		private void frmSalesInfo_Closing(object sender, CancelEventArgs e)
		{
		}

		/// <summary>
		/// Opens the help page for this form and marks the request handled, so no other help
		/// handler runs for it.
		/// </summary>
		private void frmSalesInfo_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			AppRoutines.DisplayHelp(this, "crmadressen.htm");
			hlpevent.Handled = true;
		}

		/// <summary>
		/// Escape closes the form. Ctrl+F opens the filter search of whichever grid has focus. Any
		/// key not handled here goes to the application's WindowHandler.
		/// </summary>
		private void frmSalesInfo_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode == Keys.Escape)
				{
					e.Handled = true;
					Close();
				}
				if (e.Control && e.KeyCode == Keys.F)
				{
					if (grdAppointments.Focused)
					{
						SDGridHelper.FilterSearch(grdAppointments);
						e.Handled = true;
					}
					if (grdHistory.Focused)
					{
						SDGridHelper.FilterSearch(grdHistory);
						e.Handled = true;
					}
					if (grdOffers.Focused)
					{
						SDGridHelper.FilterSearch(grdOffers);
						e.Handled = true;
					}
					if (grdOrders.Focused)
					{
						SDGridHelper.FilterSearch(grdOrders);
						e.Handled = true;
					}
					if (grdPaymentEthics.Focused)
					{
						SDGridHelper.FilterSearch(grdPaymentEthics);
						e.Handled = true;
					}
					if (grdPayments.Focused)
					{
						SDGridHelper.FilterSearch(grdPayments);
						e.Handled = true;
					}
				}
				if (!e.Handled)
				{
					AppRoutines.WindowHandler(e, mclsAppSettings);
				}
			}
			catch
			{
			}
		}

		private void btnContacts_Click(object sender, EventArgs e)
		{
			ShowContacts();
		}

		/// <summary>
		/// The accept button just closes the form; nothing on it needs saving.
		/// </summary>
		private void btnCheck_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Both radio handlers only re-filter the tables in memory. New database rows appear only
		/// after a refresh or after a dialog has saved.
		/// </summary>
		private void radioGroupHistory_SelectedIndexChanged(object sender, EventArgs e)
		{
			FillGridHistory();
		}

		private void radioGroupAppointments_SelectedIndexChanged(object sender, EventArgs e)
		{
			FillGridAppointments();
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			AddHistory();
		}

		private void btnAdd1_Click(object sender, EventArgs e)
		{
			AddAppointment();
		}

		/// <summary>
		/// Double-clicks map to edit actions: history, appointments, offers, orders (as document
		/// type from the row) and payments.
		/// </summary>
		private void grdHistory_DoubleClick(object sender, EventArgs e)
		{
			EditHistory();
		}

		private void grdAppointments_DoubleClick(object sender, EventArgs e)
		{
			EditAppointment();
		}

		private void grdOffers_DoubleClick(object sender, EventArgs e)
		{
			EditDoc(bOrdersTable: false);
		}

		private void grdOrders_DoubleClick(object sender, EventArgs e)
		{
			EditDoc(bOrdersTable: true);
		}

		private void grdPayments_DoubleClick(object sender, EventArgs e)
		{
			EditPayment();
		}

		/// <summary>
		/// Reloads all tables and rebinds every grid. The columns from SetupGrid are kept as they
		/// are.
		/// </summary>
		private void btnRefresh_Click(object sender, EventArgs e)
		{
			try
			{
				FillTables();
				RecordDisplay();
			}
			catch (Exception e2)
			{
				mclsAppSettings.ExHandler.ShowException(e2);
			}
		}

		private void lnkSendEmail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			SendEmail();
		}

		private void lnkPhone_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Dials the number shown in the phone box, which RecordDisplay filled with the first
			// available number.
			MakeCall(ptxtPhone.Text);
		}

		/// <summary>
		/// Opens the address's homepage with the system's default handler. It does nothing when the
		/// field is empty or no http(s) address can be built from it.
		/// </summary>
		private void lnkHomepage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				string text = DataHandler.CString(mclsAdress.Homepage).Trim();
				if (!string.IsNullOrEmpty(text))
				{
					Uri uri = GetHomepageUri(text);
					if (uri != null)
					{
						Process.Start(uri.AbsoluteUri);
					}
				}
			}
			catch (Exception e2)
			{
				mclsAppSettings.ExHandler.ShowException(e2);
			}
		}

		private static Uri GetHomepageUri(string sHomepage)
		{
			Uri uri;
			if (Uri.TryCreate(sHomepage, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
			{
				return uri;
			}
			if (Uri.TryCreate(Uri.UriSchemeHttp + Uri.SchemeDelimiter + sHomepage, UriKind.Absolute, out uri) && uri.Scheme == Uri.UriSchemeHttp)
			{
				return uri;
			}
			return null;
		}

		/// <summary>
		/// A left click opens the assigned folder, or, when none is set, asks for one and stores
		/// it. A right click offers to clear the assignment.
		/// </summary>
		private void btnShowDirectory_MouseDown(object sender, MouseEventArgs e)
		{
			try
			{
				// The edit state is captured before any change. Only an address that was not
				// already in edit mode is switched to edit, updated and set back here. An address
				// already in edit mode keeps the new value without an Update.
				bool bNoEditMode = mclsAdress.EditMode == TableHandler.enuEditModes.NoEditmode;
				if (e.Button == MouseButtons.Left)
				{
					string text = DataHandler.CString(mclsAdress.AssignedDirectory);
					if (string.IsNullOrEmpty(text))
					{
						using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
						{
							folderBrowserDialog.Description = "Ordner auswählen";
							folderBrowserDialog.ShowNewFolderButton = true;
							if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
							{
								if (bNoEditMode)
								{
									mclsAdress.Edit();
								}
								mclsAdress.AssignedDirectory = folderBrowserDialog.SelectedPath;
								if (bNoEditMode)
								{
									mclsAdress.Update();
									mclsAdress.EditMode = TableHandler.enuEditModes.NoEditmode;
								}
							}
						}
					}
					else
					{
						RoutinesWin32.ExecProgram(text, "", false);
					}
				}
				if (e.Button == MouseButtons.Right && !string.IsNullOrEmpty(DataHandler.CString(mclsAdress.AssignedDirectory)) && mclsAppSettings.DisplayDialog("Wollen Sie den zugeordneten Ordnerpfad löschen ?", "Zuordnung entfernen", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					if (bNoEditMode)
					{
						mclsAdress.Edit();
					}
					mclsAdress.AssignedDirectory = "";
					if (bNoEditMode)
					{
						mclsAdress.Update();
						mclsAdress.EditMode = TableHandler.enuEditModes.NoEditmode;
					}
				}
			}
			catch (Exception e2)
			{
				mclsAppSettings.ExHandler.ShowException(e2);
			}
		}
	}
}
