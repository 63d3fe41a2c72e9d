/*
 * Lists unread inbox mail, taken either from Outlook through the Redemption library or from a POP3
 * server, in a grid whose rows carry Download and Delete flags. It then imports each flagged mail
 * as a document with its file attachments and removes flagged mails from the mailbox. Load builds
 * the in-memory table mdtEMails, defines the grid columns and fills the rows. StartProcess later
 * walks that same table by row index, so row i must stay POP3 message i+1, or carry the Outlook
 * EntryID. Each import runs in one database transaction shared by the document, attachment and
 * address objects. The Outlook helper and the POP3 client are released both on FormClosing and in
 * Dispose.
 */
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using SDImages;
using CalreZa;
using ZallaFen;
using ZenlaVik.Tables;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ZenlaVik {
	public partial class frmCheckForEMails : DevExpress.XtraEditors.XtraForm {

		/// <summary>
		/// Supplies the connection, ini values, status output, dialogs and exception handling that
		/// every method here uses.
		/// </summary>
		private AppSettings mclsAppSettings;
		/// <summary>
		/// One document object serves every imported mail; each import calls Add and Update on it
		/// inside that mail's transaction.
		/// </summary>
		private DocsMerchandise mclsDocs;
		private Adress mclsAdress;
		/// <summary>
		/// Created lazily in StartProcess, which must run before ReceiveEmail or
		/// ReceiveEmailOutlook touch it.
		/// </summary>
		private FileAttachments mclsFileAttachments;
		/// <summary>
		/// Created in the constructor only when the internal mail client is enabled; FillGridEMails
		/// passes it by ref to SetupPOP3Instance, which may replace it.
		/// </summary>
		private POP3 mclsPOP3;
		/// <summary>
		/// One row per listed mail. Its column names are shared by SetupGrid, FillGridEMails and
		/// StartProcess, so a rename must be made in all of them.
		/// </summary>
		private DataTable mdtEMails;

		/// <summary>
		/// Value the next toggle writes into every Download cell. It starts false, so the first
		/// click clears the true values that filling sets.
		/// </summary>
		private bool mbDownloadSelection;
		/// <summary>
		/// Value the next toggle writes into every Delete cell; it starts false, so the first click
		/// clears.
		/// </summary>
		private bool mbDeleteSelection;

		#region "Designer Stuff"

		private DevExpress.XtraGrid.GridControl grdEMails;

		private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridView1;

		/// <summary>
		/// Counts mails imported and committed; each receive method increments it only after Commit
		/// succeeds.
		/// </summary>
		public int miNewMails;
		private LinkLabel lnkStartDownload;
		private DevExpress.XtraEditors.SimpleButton btnCheck;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.ProgressBarControl progressBar1;
		private DevExpress.XtraEditors.SimpleButton btnSwitchSelection;
		private DevExpress.XtraEditors.SimpleButton btnSwitchSelection1;
		private System.ComponentModel.IContainer components;


        #endregion

        /// <summary>
        /// SetFormValues runs before the controls exist and SetupForm after InitializeComponent.
        /// The POP3 client is created only for the internal mail client, and its status messages go
        /// to the status line.
        /// </summary>
        public frmCheckForEMails(AppSettings clsX) {
			this.mclsAppSettings = clsX;

			mclsAppSettings.SetFormValues(this);

			this.InitializeComponent();

			mclsAppSettings.SetupForm(this);

			if (mclsAppSettings.UseInternalEmailClient) {
				mclsPOP3 = new POP3();
				mclsPOP3.StatusChanged += PsMailerCE_StatusChanged;
			}

			// The document object is bound to the current connection and company; AppPath is set
			// right after it is constructed.
			mclsDocs = new DocsMerchandise(mclsAppSettings.Connection, mclsAppSettings.IdCompany, 96, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
			mclsDocs.AppPath = AppSettings.AppPath;
			mclsAdress = new Adress(mclsAppSettings.Connection);
		}

		/// <summary>
		/// DocPath and the configured attachment path are joined without a separator, so the
		/// configured value must supply one. The folder is created on every read, so callers can
		/// save files into it directly.
		/// </summary>
		private string AttachementPath {
			get {
				string attachmentPath = this.mclsDocs.DocPath + this.mclsAppSettings.AttachmentPath;
				if (!Directory.Exists(attachmentPath)) {
					Directory.CreateDirectory(attachmentPath);
				}
				return attachmentPath;
			}
		}

		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter() {
			return new ZallaFen.XtraFormPainter((System.Windows.Forms.Control)(object)this, (DevExpress.Skins.ISkinProvider)(object)base.LookAndFeel,
				GlobalSettings.WinFormsDefaultFontName);
		}
		/// <summary>
		/// Form values are written back to the ini before resources are released. DiposeResources
		/// may already have run in FormClosing, in which case it finds both fields null.
		/// </summary>
		protected override void Dispose(bool disposing) {
			mclsAppSettings.SetIniFormValues(this);

			DiposeResources();

			if (disposing && (this.components != null)) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Setting each field to null after disposing makes a second call, as from Dispose after
		/// FormClosing, do nothing.
		/// </summary>
		private void DiposeResources() {
			try {
				if (helper != null) {
					helper.Dispose();
					helper = null;
				}
				if (mclsPOP3 != null) {
					mclsPOP3.Dispose();
					mclsPOP3 = null;
				}

			} catch (Exception ex) {
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		#region "Grid Functions"

		/// <summary>
		/// Writes the current flag into the Download cell of every row, then inverts the flag.
		/// After filling, all rows are true and the flag is false, so one click sets all to false
		/// and a second click sets all to true.
		/// </summary>
		private void SwitchSelection() {
			try {

				int iRowCount = GridView1.RowCount;
				if (iRowCount > 0) {
					for (int h = 0; h < iRowCount; h++) {
						string sDownload = GridView1.GetRowCellValue(h, "Download").ToString();
						
						if (mbDownloadSelection) {
							sDownload = "true";
						} else {
							sDownload = "false";
						}

						GridView1.SetRowCellValue(h, "Download", sDownload);
					}
				}

				mbDownloadSelection = !mbDownloadSelection;

			} catch (Exception ex) {
				mclsAppSettings.HandleInternalException(ex);
			}
		}

		/// <summary>
		/// Same toggle for the Delete column. Confirmation is asked only when all rows are about to
		/// be set to true; answering no returns before the flag flips, so the next click asks
		/// again.
		/// </summary>
		private void SwitchDeleteSelection() {
			try {

				int iRowCount = GridView1.RowCount;
				if (iRowCount > 0) {
					string sDelete = GridView1.GetRowCellValue(0, "Delete").ToString();
					if (mbDeleteSelection) {
						if (mclsAppSettings.DisplayDialog("Wollen Sie wirklich alle Emails im Outlook löschen ?") != System.Windows.Forms.DialogResult.Yes) return;
					}
					for (int h = 0; h < iRowCount; h++) {
						sDelete = GridView1.GetRowCellValue(h, "Delete").ToString();

						if (mbDeleteSelection) {
							sDelete = "true";
						} else {
							sDelete = "false";
						}

						GridView1.SetRowCellValue(h, "Delete", sDelete);
					}
				}

				mbDeleteSelection = !mbDeleteSelection;

			} catch (Exception ex) {
				mclsAppSettings.HandleInternalException(ex);
			}
		}

		/// <summary>
		/// step holds the last stage reached. It is appended to any error message to show where
		/// listing failed.
		/// </summary>
		private void FillGridEMails() {
			string step = "Init";
			try {
				
				progressBar1.Position = 0;
				progressBar1.Properties.Step = 1;
				progressBar1.Properties.PercentView = true;
				progressBar1.Properties.Minimum = 0;
				int mails = 0;
				Redemption.RDOFolder oFolder = null;

				Cursor.Current = Cursors.WaitCursor;
				// Outlook path. The helper is created once and reused by the receive and delete
				// methods. If the licence check fails, the method returns with the table empty.
				if (mclsAppSettings.IniValues.Email_UseOutlook) {
					if (!mclsAppSettings.DemoLicenceHandler("MSOutlook")) return;
					if (helper == null) {
						helper = new RedemptionHelper();
						step = "new RedemptionHelper";
					}
					// With no session or no logon, mails stays 0 and oFolder stays null, so the
					// later mails > 0 check skips all folder access and Load reports no new mail.
					if (helper.Session != null) {
						if (helper.Session.LoggedOn) {
							oFolder = helper.Session.GetDefaultFolder(Redemption.rdoDefaultFolders.olFolderInbox);
							mails = oFolder.UnReadItemCount;
							step = "oFolder.UnReadItemCount";
						}
					}
				} else {
					// POP3 path. MessageCount counts every message on the server, so all of them
					// are listed, not only unread ones.
					this.mclsAppSettings.SetupPOP3Instance(ref this.mclsPOP3);
					mclsPOP3.Connect();

					mails = this.mclsPOP3.MessageCount;
				}
				
				// The bar advances one step per processed message, so its maximum is the message
				// count.
				progressBar1.Properties.Maximum = mails;

				mclsAppSettings.DisplayInfo($"Connected: {mails} Mail(s) available ...");

				DataRow row;

				if (mails > 0) {
					if (mclsAppSettings.IniValues.Email_UseOutlook) {
						Redemption.MAPITable oMAPI = oFolder.Items.MAPITable;
						step = "MAPITable";
						
						Redemption.TableFilter oFilter = oMAPI.Filter;
						
						oFilter.Clear();
						step = "filter.Clear()";
						// Bitmask restriction that keeps only items whose PR_MESSAGE_FLAGS value
						// ANDed with MSGFLAG_READ equals zero, which means unread items.
						Redemption.RestrictionBitmask oRestBitMask = (Redemption.RestrictionBitmask)oFilter.SetKind(Redemption.RestrictionKind.RES_BITMASK);
						oRestBitMask.relBMR = Redemption.BitmaskBMR.BMR_EQZ;
						oRestBitMask.ulPropTag = RedemptionHelper.PR_MESSAGE_FLAGS;
						oRestBitMask.ulMask = RedemptionHelper.MSGFLAG_READ;
						oFilter.Restrict();
						step = "filter.Restrict()";
						
						// Only EntryID is fetched from the table; each full message is then loaded
						// with Find on that EntryID.
						oMAPI.Columns = "EntryID";
						
						int rows = oMAPI.RowCount;
						if (rows > 0) {
							oMAPI.GoToFirst();
							int numCols = oMAPI.RowCount;
							dynamic curRow = oMAPI.GetRows(rows);
							for (int i = 0; i < numCols; i++) {
								var entryId = curRow[i];
								string sEntryID = "";
								step = "RedemptionHelper.GetEntryIDfromRow(curRow, 0)";
								sEntryID = RedemptionHelper.GetEntryIDfromRow(entryId, 0);

								if (!string.IsNullOrEmpty(sEntryID)) {
									Redemption.RDOMail message = oFolder.Items.Find("[EntryID] = '" + sEntryID + "'");
									step = "oFolder.Items.Find";

									if (message != null) {
										row = mdtEMails.NewRow();
										step = "AddRows";
										row["MailFrom"] = message.SenderEmailAddress;
										row["Sent"] = message.SentOn.ToString("g");
										row["Subject"] = message.Subject;
										row["Recipient"] = message.To;
										row["Attachments"] = message.Attachments.Count;
										row["Size"] = message.Size;
										row["Download"] = true;
										// Outlook rows default to Delete false, while POP3 rows
										// default to true.
										row["Delete"] = false;
										row["Icon"] = true;
										row["EntryID"] = message.EntryID;

										mdtEMails.Rows.Add(row);
									}
								}
								progressBar1.PerformStep();
								progressBar1.Update();
							}
						}
					} else {
						// POP3 message numbers start at 1, so grid row i-1 holds message i;
						// StartProcess depends on this mapping.
						for (int i = 1; i <= mails; i++) {
							mclsPOP3.Retrieve(i, true);

							row = mdtEMails.NewRow();
							row["MailFrom"] = CorrectEmailAdress(mclsPOP3.From);
							row["Sent"] = mclsPOP3.DateAsGMTDateTime.ToLocalTime().ToString("g");
							row["Subject"] = mclsPOP3.Subject;
							row["Recipient"] = CorrectEmailAdress(mclsPOP3.To);
							row["Attachments"] = mclsPOP3.MimeParts.Count;
							row["Size"] = mclsPOP3.MessageSize(i);
							row["Download"] = true;
							row["Delete"] = true;
							row["Icon"] = true;

							string contentType = mclsPOP3.ContentType.ToLower();
							// Signed or encrypted mail gets Icon false and Delete false, so it is
							// not removed from the server unless the user flags it.
							if ((contentType.IndexOf("signed") != -1) | (contentType.IndexOf("encrypted") != -1)) {
								row["Icon"] = false;
								row["Delete"] = false;
							}

							mdtEMails.Rows.Add(row);

							progressBar1.PerformStep();
							progressBar1.Update();
						}
					}
					// Moves the bar to its maximum even when fewer steps were taken, for example
					// when Find returned no message for a row.
					progressBar1.Position = mails; ;
				}
			} catch (Exception ex) {
				// A new exception is built from the original message plus the step name, so the
				// user sees where the failure happened.
				this.mclsAppSettings.ExHandler.ShowException(new Exception(ex.Message + Environment.NewLine + step));
			} finally {
				// The POP3 connection is closed whenever the internal client is used, also after
				// an early failure; the Outlook session stays open for later calls.
				if (!mclsAppSettings.IniValues.Email_UseOutlook) {
					mclsPOP3.Disconnect();
				}
				Cursor.Current = Cursors.Default;
				mclsAppSettings.DisplayInfo("");
			}
		}

		/// <summary>
		/// Existing bands and columns are cleared first, so the layout is rebuilt from scratch. The
		/// field names given here must match the mdtEMails columns.
		/// </summary>
		private void SetupGrid() {
			try {
				var band1 = new SDGridBand();
				band1.Caption = "SetPositionen";
				band1.Name = "gridBand1";
				band1.OptionsBand.ShowCaption = false;

				band1.Columns.Clear();
				this.GridView1.Bands.Clear();
				this.GridView1.Columns.Clear();

				BandedGridColumn iconColumn;
				iconColumn = AppRoutines.GetDefaultColumn("Icon", "", true, 20, false);
				iconColumn.OptionsColumn.ShowCaption = false;

				// The check editor shows one image for a true Icon value and another for false,
				// with no check box; the column width is the image width plus 2 pixels.
				RepositoryItemCheckEdit editIcon = (RepositoryItemCheckEdit)this.grdEMails.RepositoryItems.Add("CheckEdit");
				editIcon.Name = "rep_Icon";
				editIcon.PictureChecked = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 70); // SDIcon_Locked_16
				editIcon.PictureUnchecked = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 92); // SDIcon_Unlocked_16
				editIcon.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
				iconColumn.ColumnEdit = editIcon;
				iconColumn.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;

				ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, band1, iconColumn);

				ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, band1, AppRoutines.GetDefaultColumn("MailFrom", "Absender", true, 120, false));
				ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, band1, AppRoutines.GetDefaultColumn("Sent", "Gesendet", true, 90, false));
				ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, band1, AppRoutines.GetDefaultColumn("Subject", "Betreff", true, 100, false));
				ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, band1, AppRoutines.GetDefaultColumn("Recipient", "Empfänger", true, 80, false));
				ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, band1, AppRoutines.GetDefaultColumn("Size", "Bytes", true, 40, false));
				ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, band1, AppRoutines.GetDefaultColumn("Attachments", "Anhänge", true, 40, false));
				ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, band1, AppRoutines.GetDefaultColumn("Download", "Download", true, 40, false));
				ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, band1, AppRoutines.GetDefaultColumn("Delete", "Löschen", true, 40, false));
				ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, band1, AppRoutines.GetDefaultColumn("EntryID", "OutlookID", false, 40, false));

				this.GridView1.Bands.Add(band1);

			} catch (Exception ex) {
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
		#endregion

		/// <summary>
		/// All downloads run before any delete, so a mail flagged for both is imported before it is
		/// removed. An Abort choice in a receive or delete method throws and ends both loops here.
		/// The form closes afterwards in every case.
		/// </summary>
		private void StartProcess() {
			try {

				// Created only once; both receive methods use it through the shared transaction.
				if (mclsFileAttachments == null) {
					mclsFileAttachments = new FileAttachments(mclsAppSettings.Connection);
				}

				Cursor.Current = Cursors.WaitCursor;
				if (!mclsAppSettings.IniValues.Email_UseOutlook) {
					mclsPOP3.Connect();
				}

				// Disabled so the check button cannot start a second run while this one is in
				// progress.
				btnCheck.Enabled = false;

				for (var i = 0; i < mdtEMails.Rows.Count; i++) {
					if (ZallaFen.DataHandler.CBoolean(mdtEMails.Rows[i]["Download"])) {
						GridView1.SelectRow(i);
						if (mclsAppSettings.IniValues.Email_UseOutlook) {
							ReceiveEmailOutlook(mdtEMails.Rows[i]["EntryID"].ToString(), i);
						} else {
							// Row i holds POP3 message i+1, matching the numbering in
							// FillGridEMails.
							ReceiveEmail(i + 1);
						}
						grdEMails.Refresh();
					}
				}
				// Runs from the last row to the first. Row i-1 is POP3 message i, and the Outlook
				// call gets i only for its status text.
				for (int i = mdtEMails.Rows.Count; i > 0; i--) {
					if (ZallaFen.DataHandler.CBoolean(mdtEMails.Rows[i - 1]["Delete"])) {
						GridView1.SelectRow(i - 1);
						if (mclsAppSettings.IniValues.Email_UseOutlook) {
							DeleteEmailOutlook(mdtEMails.Rows[i - 1]["EntryID"].ToString(), i);
						} else {
							DeleteEmail(i);
						}
					}
				}
			} catch (Exception ex) {
				this.mclsAppSettings.ExHandler.ShowException(ex);
			} finally {
				if (!mclsAppSettings.IniValues.Email_UseOutlook) {
					mclsPOP3.Disconnect();
				}
				Cursor.Current = Cursors.Default;
				mclsAppSettings.DisplayInfo("");
			}

			// Reached after finally whether or not an error was shown, so the form always closes
			// after processing.
			this.Close();
		}

        /// <summary>
        /// Email über Outlook als Dokument übertragen.
        /// </summary>
        private void ReceiveEmailOutlook(string entryID, int iMailCount) {
			// Imports one Outlook mail by EntryID. The sender is matched to a contact before the
			// transaction starts. The document row, the body file and the attachment records are
			// then created together, and the whole import is rolled back on failure.
			System.Data.IDbTransaction iTa = null;
			System.IO.StreamWriter sw = null;
			string filename = "";
			try {
				this.mclsAppSettings.DisplayInfo("Downloading Mail " + iMailCount.ToString() + " ...");

				Redemption.RDOMail message = null;
				if (helper.Session.LoggedOn) {
					Redemption.RDOFolder oFolder = helper.Session.GetDefaultFolder(Redemption.rdoDefaultFolders.olFolderInbox);
					message = oFolder.Items.Find("[EntryID] = '" + entryID + "'");
				}

				if (message != null) {
					var addrSearch = helper.SearchSenderEmailAdress(message);
					// Fallback when no contact matches. SearchEmailContact returns
					// "IdAdress|IdAuto" or "ID" alone, so "42|7" gives address 42 with contact 7,
					// and "42" gives address 42 with an empty contact.
					var idAdresse = "99999";
					var idKontaktDaten = "";
					var emailDaten = SearchEmailContact(addrSearch);
					if (!string.IsNullOrEmpty(emailDaten)) {
						string[] emailKond;
						emailKond = emailDaten.Split('|');
						if (emailKond != null) {
							if (emailKond.Length >= 1) {
								idAdresse = emailKond[0];
							}
							if (emailKond.Length >= 2) {
								idKontaktDaten = emailKond[1];
							}
						}
					}
					// All three data objects share the transaction. The catch-all address 99999 is
					// created inside it when missing, so a document can always refer to it.
					iTa = mclsAppSettings.Connection.BeginTransaction();
					mclsDocs.Transaction = iTa;
					mclsFileAttachments.Transaction = iTa;
					mclsAdress.Transaction = iTa;
					if (!mclsAdress.Read("99999")) {
						mclsAdress.Add("99999");
						mclsAdress.CompanyName1 = "Diverse Kunden + Lieferanten";
						mclsAdress.Matchcode = "Diverse";
						mclsAdress.Update();
					}
					// The document is saved before any file is written, because its Filename,
					// IdDoc and IdDocType name the body file and the attachments.
					mclsDocs.Add();
					mclsDocs.IdClerk = mclsAppSettings.UserId;
					var subject = message.Subject;
					mclsDocs.DocDate = DateTime.Now;
					mclsDocs.IdAdress = idAdresse;
					mclsDocs.Recipients.IdContact = idKontaktDaten;
					mclsDocs.Subject = subject;
					mclsDocs.Recipient.EmailFrom = StringUtilities.Truncate(message.SenderEmailAddress, 80);
					mclsDocs.Recipient.Email = StringUtilities.Truncate(message.To, 80);
					if (message.CC != null) {
						mclsDocs.Recipient.EmailCC = StringUtilities.Truncate(message.CC, 80);
					}
					mclsDocs.Recipients.LastDateOfShipment = message.SentOn;
					mclsDocs.Update();

					filename = mclsDocs.DocPath + mclsDocs.Filename?.ToString();

					var text = "";

					// The stored body follows the mail's format: HTML, RTF, or plain text as the
					// fallback. It is written as UTF-16, overwriting any existing file.
					switch (message.BodyFormat) {
						case Redemption.rdoBodyFormat.olFormatHTML:
							text = message.HTMLBody;
							break;
						case Redemption.rdoBodyFormat.olFormatRichText:
							text = message.RTFBody;
							break;
						default:
							text = message.Body;
							break;
					}

					var encoder = System.Text.Encoding.Unicode;
					sw = new System.IO.StreamWriter(filename, false, encoder);
					sw.Write(text);

					int numAttachments = message.Attachments.Count;
					Redemption.RDOAttachment item = null;
					if (numAttachments > 0) {
						List<string> inlineAttachments = ZallaFen.Routines.GetInlineAttachments(text);
						string savePath;
						// Redemption attachment indexes start at 1, so loop index h reads item
						// h+1.
						for (int h = 0; h < numAttachments; h++) {
							var inlineContainer = "";
							item = message.Attachments.Item(h + 1);
							if (item != null) {
								string fileName = "";
								// The name joins the company ID with pattern "00", the doc type,
								// the doc ID with pattern "00000000" and the original file name.
								// Company 1, type 5, doc 123 and "a.pdf" give
								// "01_5_00000123_a.pdf".
								fileName = DataHandler.FormatValue(mclsDocs.IdCompany, "00") + "_" + mclsDocs.IdDocType.ToString() + "_" +
									DataHandler.FormatValue(mclsDocs.IdDoc, "00000000") + "_" + Path.GetFileName(item.FileName);
								savePath = AttachementPath + fileName;
								item.SaveAsFile(savePath);
								// The Content-ID links an inline attachment to its reference in
								// the HTML body. When it is empty, the name is matched against the
								// inline references found in the body text, and the result is
								// stored in Details.
								inlineContainer = item.ContentID;
								if (string.IsNullOrEmpty(inlineContainer)) {
									inlineContainer = GetContentIdFromList(inlineAttachments, item.DisplayName);
								}

								mclsFileAttachments.Add();
								mclsFileAttachments.SourceTable = mclsDocs.Tablename;
								mclsFileAttachments.SourceField = "ID";
								mclsFileAttachments.SourceId = mclsDocs.IdCompany + "|" + mclsDocs.IdDocType + "|" + mclsDocs.IdDoc;
								mclsFileAttachments.FilePath = ZallaFen.Routines.FilePath(savePath);
								mclsFileAttachments.FileName = item.FileName;
								mclsFileAttachments.Details = inlineContainer;
								mclsFileAttachments.Update();
							}
						}
					}
				}

				// The counter is increased only after the commit has succeeded.
				iTa.Commit();
				miNewMails++;

			} catch (Exception ex) {
				// Rollback undoes the database rows, and the partly written body file is closed
				// and deleted. Retry runs the whole import again with a new transaction, Ignore
				// skips this mail, and Abort throws so that StartProcess stops.
				if (iTa != null) {
					iTa.Rollback();
				}
				if (sw != null) {
					sw.Close();
					File.Delete(filename);
					sw = null;
				}
				System.Windows.Forms.DialogResult res = this.mclsAppSettings.ExHandler.ShowException(ex, System.Windows.Forms.MessageBoxButtons.AbortRetryIgnore);
				if (res != System.Windows.Forms.DialogResult.Abort) {
					if (res == System.Windows.Forms.DialogResult.Retry) {
						ReceiveEmailOutlook(entryID, iMailCount);
					}
				} else {
					this.mclsAppSettings.ExHandler.ThrowException(ExHandler.enuMsgNoPs.NoTranslation);
				}
			} finally {
				mclsDocs.Transaction = null;
				if (sw != null) {
					sw.Close();
				}
			}
		}
		/// <summary>
		/// Returns the first entry that contains sValue as a substring, or an empty string when
		/// none does; order in the list decides between several matches.
		/// </summary>
		private string GetContentIdFromList(List<string> sAttachments, string sValue) {
			foreach (string s in sAttachments) {
				if (s.Contains(sValue)) {
					return s;
				}
			}
			return "";
		}
		/// <summary>
		/// Imports POP3 message number message, counted from 1. The flow matches
		/// ReceiveEmailOutlook, except that the raw header is written first and the body is built
		/// from the decoded MIME parts.
		/// </summary>
		private void ReceiveEmail(int message) {
			System.Data.IDbTransaction iTa = null;
			System.IO.StreamWriter sw = null;
			string filename = "";
			try {
				this.mclsAppSettings.DisplayInfo("Downloading Mail " + message.ToString() + " ...");

				this.mclsPOP3.Retrieve(message, false);

				var idAdresse = "99999";
				var idContakt = "";
				var mailData = SearchEmailContact(mclsPOP3.From);
				if (!string.IsNullOrEmpty(mailData)) {
					string[] mailCont;
					mailCont = mailData.Split('|');
					if (mailCont != null) {
						if (mailCont.Length >= 1) {
							idAdresse = mailCont[0];
						}
						if (mailCont.Length >= 2) {
							idContakt = mailCont[1];
						}
					}
				}

				iTa = this.mclsAppSettings.Connection.BeginTransaction();
				this.mclsDocs.Transaction = iTa;
				this.mclsFileAttachments.Transaction = iTa;
				this.mclsAdress.Transaction = iTa;
				if (!this.mclsAdress.Read("99999")) {
					this.mclsAdress.Add("99999");
					this.mclsAdress.CompanyName1 = "Diverse Kunden + Lieferanten";
					this.mclsAdress.Matchcode = "Diverse";
					this.mclsAdress.Update();
				}
				this.mclsDocs.Add();
				this.mclsDocs.IdClerk = this.mclsAppSettings.UserId;

				var subject = this.mclsPOP3.Subject;
				// NUL characters are removed from the decoded subject before it is stored.
				subject = subject.Replace("\0", "");

				this.mclsDocs.DocDate = DateTime.Now;
				this.mclsDocs.IdAdress = idAdresse;
				this.mclsDocs.Recipients.IdContact = idContakt;
				this.mclsDocs.Subject = subject;
				this.mclsDocs.Recipient.EmailFrom = ZallaFen.StringUtilities.Truncate(
					this.CorrectEmailAdress(this.mclsPOP3.From), 80);
				this.mclsDocs.Recipient.Email = ZallaFen.StringUtilities.Truncate(
					this.CorrectEmailAdress(this.mclsPOP3.To), 80);
				this.mclsDocs.Recipient.EmailCC = this.CorrectEmailAdress(this.mclsPOP3.HeaderValue("CC"));
				// Stored as returned by DateAsGMTDateTime, without the local-time conversion the
				// grid applies.
				this.mclsDocs.Recipients.LastDateOfShipment = this.mclsPOP3.DateAsGMTDateTime;
				this.mclsDocs.Update();
				
				filename = this.mclsDocs.DocPath + this.mclsDocs.Filename?.ToString();
				var encoder = System.Text.Encoding.Unicode;
				sw = new System.IO.StreamWriter(filename, false, encoder);
				// The raw header is wrapped in an HTML comment at the top of the body file, so it
				// is kept without showing when the file is displayed as HTML.
				sw.WriteLine("<!-- <Mailheader>");
				sw.Write(this.mclsPOP3.Header);
				sw.WriteLine("\r\n</Mailheader> -->");

				var count = this.mclsPOP3.MimeParts.Count;
				if (this.mclsPOP3.IsMimeDocument) {
					// Parts that are attached files with a non-empty name are saved under the
					// attachment naming scheme. Every other part is decoded and appended to the
					// body file in the order the parts come.
					foreach (MimePart part in this.mclsPOP3.MimeParts) {
						if (part.IsAttachedFile && DataHandler.CString(part.Filename) != "") {
							var fn = AttachementPath +
								DataHandler.FormatValue(this.mclsDocs.IdCompany, "00") + "_" + this.mclsDocs.IdDocType.ToString() + "_" +
								DataHandler.FormatValue(this.mclsDocs.IdDoc, "00000000") + "_" + Path.GetFileName(part.Filename);

							part.DecodeToFile(fn);

							this.mclsFileAttachments.Add();
							this.mclsFileAttachments.SourceTable = this.mclsDocs.Tablename;
							this.mclsFileAttachments.SourceField = "ID";
							this.mclsFileAttachments.SourceId = this.mclsDocs.IdCompany + "|" + this.mclsDocs.IdDocType + "|" + this.mclsDocs.IdDoc;
							this.mclsFileAttachments.FileName = part.Filename;
							this.mclsFileAttachments.Update();
						} else {
							sw.Write(part.DecodeToString());
						}
					}
				} else {
					// A non-MIME mail is either one inline attachment saved as a file, or a body
					// that is decoded whole into the body file.
					if (this.mclsPOP3.HasInlineAttachment) {
						var fn = AttachementPath +
							DataHandler.FormatValue(this.mclsDocs.IdCompany, "00") + "_" + this.mclsDocs.IdDocType.ToString() + "_" +
							DataHandler.FormatValue(this.mclsDocs.IdDoc, "00000000") + "_" + Path.GetFileName(this.mclsPOP3.InlineAttachmentFilename);

						this.mclsPOP3.DecodeToFile(fn);

						this.mclsFileAttachments.Add();
						this.mclsFileAttachments.SourceTable = this.mclsDocs.Tablename;
						this.mclsFileAttachments.SourceField = "ID";
						this.mclsFileAttachments.SourceId = this.mclsDocs.IdCompany + "|" + this.mclsDocs.IdDocType + "|" + this.mclsDocs.IdDoc;
						this.mclsFileAttachments.FileName = this.mclsPOP3.InlineAttachmentFilename;
						this.mclsFileAttachments.Update();

					} else {
						sw.Write(mclsPOP3.DecodeToString());
					}
				}	
				
				iTa.Commit();
				this.miNewMails++;
			} catch (Exception ex) {
				// Same recovery as the Outlook import: roll back, remove the partial body file,
				// then Retry, Ignore or Abort.
				if (iTa != null) {
					iTa.Rollback();
				}
				if (sw != null) {
					sw.Close();
					File.Delete(filename);
					sw = null;
				}
				System.Windows.Forms.DialogResult res = this.mclsAppSettings.ExHandler.ShowException(ex, System.Windows.Forms.MessageBoxButtons.AbortRetryIgnore);
				if (res != System.Windows.Forms.DialogResult.Abort) {
					if (res == System.Windows.Forms.DialogResult.Retry) {
						ReceiveEmail(message);
					}
				} else {
					this.mclsAppSettings.ExHandler.ThrowException(ExHandler.enuMsgNoPs.NoTranslation);
				}
			} finally {
				mclsDocs.Transaction = null;
				if (sw != null) {
					sw.Close();
				}
			}
		}

		/// <summary>
		/// Deletes POP3 message number message. The connection opened in StartProcess is closed in
		/// that method's finally block.
		/// </summary>
		private void DeleteEmail(int message) {
			try {
				this.mclsAppSettings.DisplayInfo("Deleting Mail " + message.ToString() + " ...");

				this.mclsPOP3.Delete(message);

			} catch (Exception ex) {
				System.Windows.Forms.DialogResult res = this.mclsAppSettings.ExHandler.ShowException(ex, System.Windows.Forms.MessageBoxButtons.AbortRetryIgnore);
				if (res != System.Windows.Forms.DialogResult.Abort) {
					if (res == System.Windows.Forms.DialogResult.Retry) {
						this.DeleteEmail(message);
					}
				} else {
					this.mclsAppSettings.ExHandler.ThrowException(ExHandler.enuMsgNoPs.NoTranslation);
				}
			}
		}

		/// <summary>
		/// Moves the mail to Deleted Items instead of deleting it permanently. Nothing happens when
		/// the session is not logged on or the EntryID is no longer found.
		/// </summary>
		private void DeleteEmailOutlook(string entryID, int message) {
			try {
				this.mclsAppSettings.DisplayInfo("Deleting Mail " + message.ToString() + " ...");

				Redemption.RDOMail oMessage = null;
				if (helper.Session.LoggedOn) {
					Redemption.RDOFolder oFolder = helper.Session.GetDefaultFolder(Redemption.rdoDefaultFolders.olFolderInbox);
					oMessage = oFolder.Items.Find("[EntryID] = '" + entryID + "'");
					if (oMessage != null) {
						oMessage.Delete(Redemption.redDeleteFlags.dfMoveToDeletedItems);
					}
				}
			} catch (Exception ex) {
				System.Windows.Forms.DialogResult res = this.mclsAppSettings.ExHandler.ShowException(ex, System.Windows.Forms.MessageBoxButtons.AbortRetryIgnore);
				if (res != System.Windows.Forms.DialogResult.Abort) {
					if (res == System.Windows.Forms.DialogResult.Retry) {
						this.DeleteEmailOutlook(entryID, message);
					}
				} else {
					this.mclsAppSettings.ExHandler.ThrowException(ExHandler.enuMsgNoPs.NoTranslation);
				}
			}
		}
		/// <summary>
		/// Looks up a sender first among contacts and then among addresses, using LIMIT or TOP
		/// depending on the database type. It returns "IdAdress|IdAuto", a bare address ID, or an
		/// empty string when nothing matches or an error has been shown.
		/// </summary>
		private string SearchEmailContact(string mailadress) {
			System.Data.IDbCommand cmd = null;
			System.Data.IDataReader reader = null;
			string id = "";
			try {
				// The address is reduced to its bare form and single quotes are doubled, because
				// it is inserted into the SQL text as a literal.
				var mailAd = CorrectEmailAdress(mailadress).Replace("'", "''");
				if (!string.IsNullOrEmpty(mailadress)) {
					cmd = this.mclsAppSettings.Connection.CreateCommand();
					if (this.mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MySQL || this.mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.PostgreSQL) {
						cmd.CommandText = "SELECT IdAuto,IdAdress FROM tblAdress_Contacts WHERE eMailBusiness='" + mailAd + "' OR eMailPrivat='" + mailAd + "' LIMIT 1";
					} else {
						cmd.CommandText = "SELECT TOP 1 IdAuto,IdAdress FROM tblAdress_Contacts WHERE eMailBusiness='" + mailAd + "' OR eMailPrivat='" + mailAd + "'";
					}
					reader = cmd.ExecuteReader();
					if (reader.Read()) {
						id = DataHandler.CString(reader["IdAdress"].ToString() + "|" + reader["IdAuto"].ToString());
					} else {
						// The first reader is closed before the command runs again, since the
						// command is reused for the address lookup.
						reader.Close();
						if (this.mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MySQL || this.mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.PostgreSQL) {
							cmd.CommandText = "SELECT ID FROM tblAdress WHERE eMail='" + mailAd + "' LIMIT 1";
						} else {
							cmd.CommandText = "SELECT TOP 1 ID FROM tblAdress WHERE eMail='" + mailAd + "'";
						}
						reader = cmd.ExecuteReader();
						if (reader.Read()) {
							id = DataHandler.CString(reader["ID"].ToString());
						}
					}
				}
			} catch (Exception ex) {
				this.mclsAppSettings.ExHandler.ShowException(ex);
			} finally {
				if (reader != null) {
					reader.Close();
					reader.Dispose();
				}
				if (cmd != null) {
					cmd.Cancel();
				}
			}
			return id;
		}
		private string CorrectEmailAdress(string mailadress) {
			// "Name <address>" gives the address alone.
			return System.Text.RegularExpressions.Regex.Replace(mailadress, "[^,<]*<([^>]*)>", "$1").Replace("<", "").Replace(">", "");
		}

		#region "Designer Support"

        /// <summary>
        /// Designer layout. The link and the check button both start StartProcess, and the two
        /// switch buttons toggle the Download and Delete columns.
        /// </summary>
        private void InitializeComponent() {
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
			this.grdEMails = new DevExpress.XtraGrid.GridControl();
			this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
			this.lnkStartDownload = new System.Windows.Forms.LinkLabel();
			this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.progressBar1 = new DevExpress.XtraEditors.ProgressBarControl();
			this.btnSwitchSelection = new DevExpress.XtraEditors.SimpleButton();
			this.btnSwitchSelection1 = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.grdEMails)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.progressBar1.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// grdEMails
			// 
			this.grdEMails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.grdEMails.Location = new System.Drawing.Point(0, 2);
			this.grdEMails.MainView = this.GridView1;
			this.grdEMails.Name = "grdEMails";
			this.grdEMails.Size = new System.Drawing.Size(456, 172);
			this.grdEMails.TabIndex = 0;
			this.grdEMails.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
			// 
			// GridView1
			// 
			this.GridView1.GridControl = this.grdEMails;
			this.GridView1.Name = "GridView1";
			this.GridView1.OptionsFilter.UseNewCustomFilterDialog = true;
			this.GridView1.OptionsView.ShowBands = false;
			this.GridView1.OptionsView.ShowGroupPanel = false;
			// 
			// lnkStartDownload
			// 
			this.lnkStartDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lnkStartDownload.Location = new System.Drawing.Point(12, 204);
			this.lnkStartDownload.Name = "lnkStartDownload";
			this.lnkStartDownload.Size = new System.Drawing.Size(236, 25);
			this.lnkStartDownload.TabIndex = 8;
			this.lnkStartDownload.TabStop = true;
			this.lnkStartDownload.Text = "Markierte Mails herunterladen";
			this.lnkStartDownload.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lnkStartDownload.Click += new System.EventHandler(this.lnkStartDownload_Click);
			// 
			// btnCheck
			// 
			this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCheck.Location = new System.Drawing.Point(365, 189);
			this.btnCheck.Name = "btnCheck";
			this.btnCheck.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem1.Text = "Übernehmen";
			superToolTip1.Items.Add(toolTipTitleItem1);
			this.btnCheck.SuperTip = superToolTip1;
			this.btnCheck.TabIndex = 9;
			this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(411, 189);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem2.Text = "Abbrechen";
			superToolTip2.Items.Add(toolTipTitleItem2);
			this.btnCancel.SuperTip = superToolTip2;
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// progressBar1
			// 
			this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.progressBar1.Location = new System.Drawing.Point(0, 178);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(456, 8);
			this.progressBar1.TabIndex = 11;
			// 
			// btnSwitchSelection
			// 
			this.btnSwitchSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSwitchSelection.Appearance.Options.UseFont = true;
			this.btnSwitchSelection.Location = new System.Drawing.Point(221, 210);
			this.btnSwitchSelection.Name = "btnSwitchSelection";
			this.btnSwitchSelection.Size = new System.Drawing.Size(126, 19);
			toolTipTitleItem3.Text = "Alle Emails zum Download auswählen bzw. kein Email zum Download auswählen";
			superToolTip3.Items.Add(toolTipTitleItem3);
			this.btnSwitchSelection.SuperTip = superToolTip3;
			this.btnSwitchSelection.TabIndex = 12;
			this.btnSwitchSelection.Text = "Download Selektion";
			this.btnSwitchSelection.Click += new System.EventHandler(this.btnSwitchSelection_Click);
			// 
			// btnSwitchSelection1
			// 
			this.btnSwitchSelection1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSwitchSelection1.Appearance.Options.UseFont = true;
			this.btnSwitchSelection1.Location = new System.Drawing.Point(221, 189);
			this.btnSwitchSelection1.Name = "btnSwitchSelection1";
			this.btnSwitchSelection1.Size = new System.Drawing.Size(126, 19);
			toolTipTitleItem4.Text = "Alle Emails zum Löschen auswählen bzw. kein Email zum Löschen auswählen";
			superToolTip4.Items.Add(toolTipTitleItem4);
			this.btnSwitchSelection1.SuperTip = superToolTip4;
			this.btnSwitchSelection1.TabIndex = 13;
			this.btnSwitchSelection1.Text = "Lösch Selektion";
			this.btnSwitchSelection1.Click += new System.EventHandler(this.btnSwitchSelection1_Click);
			// 
			// frmCheckForEMails
			// 
			this.ClientSize = new System.Drawing.Size(456, 234);
			this.Controls.Add(this.btnSwitchSelection1);
			this.Controls.Add(this.btnSwitchSelection);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnCheck);
			this.Controls.Add(this.lnkStartDownload);
			this.Controls.Add(this.grdEMails);
			this.Name = "frmCheckForEMails";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Tag = "LoadDevExSpellChecker=False";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCheckForEMails_FormClosing);
			this.Load += new System.EventHandler(this.frmCheckForEMails_Load);
			((System.ComponentModel.ISupportInitialize)(this.grdEMails)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.progressBar1.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Other configured mail clients, and a POP3 setup without a server name, are turned away
		/// before any connection is made. A run that finds no mail reports that and closes the form
		/// at once.
		/// </summary>
		private void frmCheckForEMails_Load(object sender, EventArgs e) {
			try {
				
				if ((this.mclsAppSettings.IniValues.Email_UseWebmailClient || this.mclsAppSettings.IniValues.Email_UseThunderbird || this.mclsAppSettings.IniValues.Email_UseSimpleMapi || this.mclsAppSettings.IniValues.Email_UseConsolidate)) {
					this.mclsAppSettings.DisplayMessage("Das Prüfen auf Eingangsmails wird nur bei Outlook oder dem integrierten Emailclient unterstützt !");
					this.Close();
					return;
				}
				if (!this.mclsAppSettings.IniValues.Email_UseOutlook &&
					string.IsNullOrEmpty(this.mclsAppSettings.IniValues.POP3_ServerName)) {
					mclsAppSettings.DisplayMessageBox("InfoPOP3DatasRequired");
					this.Close();
					return;
				}

				this.Text = "Mailkonto " + this.mclsAppSettings.UserEmail + " wird abgefragt ...";

				this.mdtEMails = new DataTable("EMails");
				// With AllowNew false, the grid offers no blank row for new entries, so every row
				// is a listed mail.
				this.mdtEMails.DefaultView.AllowNew = false;

				this.mdtEMails.Columns.Add("Icon", typeof(System.Boolean));
				this.mdtEMails.Columns.Add("MailFrom", typeof(System.String));
				this.mdtEMails.Columns.Add("Sent", typeof(System.String));
				this.mdtEMails.Columns.Add("Subject", typeof(System.String));
				this.mdtEMails.Columns.Add("Recipient", typeof(System.String));
				this.mdtEMails.Columns.Add("Attachments", typeof(System.Int32));
				this.mdtEMails.Columns.Add("Size", typeof(System.Int32));
				this.mdtEMails.Columns.Add("Download", typeof(System.Boolean));
				this.mdtEMails.Columns.Add("Delete", typeof(System.Boolean));
				this.mdtEMails.Columns.Add("EntryID", typeof(System.String));

				this.SetupGrid();
				grdEMails.DataSource = this.mdtEMails;
				SDGridHelper.SetFont(grdEMails, GlobalSettings.WinFormsDefaultFontName);

				FillGridEMails();

				if (this.mdtEMails.Rows.Count == 0) {
					this.mclsAppSettings.ExHandler.DlgInfo(ExHandler.enuMsgNoPs.NoNewMails, this.mclsAppSettings.UserEmail, "");
					this.Close();
				} else {
					this.Text = this.mclsAppSettings.UserEmail + " hat " + this.mdtEMails.Rows.Count.ToString() + " neue Mail(s) ...";
				}

				this.mclsAppSettings.IndivAfterOpen(this, true);

			} catch (Exception ex) {
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
        /// <summary>
        /// Releases the Outlook helper and the POP3 client as soon as the form closes; Dispose
        /// later finds them null.
        /// </summary>
        private void frmCheckForEMails_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
			DiposeResources();
		}

        /// <summary>
        /// Shows each status message from the POP3 client in the application's status line.
        /// </summary>
        private void PsMailerCE_StatusChanged(object sender, string msg) {
			this.mclsAppSettings.DisplayInfo(msg);
		}

		/// <summary>
		/// Both the link and the check button run the same processing and then close the form.
		/// </summary>
		private void lnkStartDownload_Click(object sender, EventArgs e) {
			StartProcess();
		}
		private void btnCheck_Click(object sender, EventArgs e) {
			StartProcess();
		}

		private void btnCancel_Click(object sender, EventArgs e) {
			Close();
		}

		private void btnSwitchSelection_Click(object sender, EventArgs e) {
			SwitchSelection();
		}

		private void btnSwitchSelection1_Click(object sender, EventArgs e) {
			SwitchDeleteSelection();
		}
		#endregion

	}
}
