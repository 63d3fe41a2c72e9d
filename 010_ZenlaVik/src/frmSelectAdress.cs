/*
 * Lets the user search addresses, contacts or employees by text and by category, then prints or
 * mails the document held in a text control once for each chosen recipient. btnSearch_Click builds
 * the SQL and fills the double list box with rows whose Lettering text marks the kind of each row:
 * " [" for a contact and " (" for an employee. StartProcess checks the selection and then runs
 * PrintLetters or SendMails. Both loops fill the merge fields of the shared text control before
 * each output. They remove each finished row from the selected-items table, so the rows left over
 * are the ones not yet done. The mbIsRunning flag blocks a second start while a run is going and
 * is cleared by CancelProcess to stop the loop.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TXTextControl;

using ZallaFen;
using CalreZa;
using ZenlaVik.Tables;

namespace ZenlaVik
{   
	/// <summary>
	/// mit diesem Formular werden die Empfänger für Serienbriefe ausgewählt
	/// </summary>
	public class frmSelectAdress : DevExpress.XtraEditors.XtraForm
	{
		// Variablen
		private AppSettings  mclsAppSettings;
		/// <summary>
		/// Document record that supplies the document type, subject, sender and the IDs used to
		/// look up its file attachments.
		/// </summary>
		private DocsMerchandise mclsDocs;
		/// <summary>
		/// Text control that holds the letter; the loops write recipient data into its numbered
		/// fields before each print or send.
		/// </summary>
		private ZallaFen.Controls.IO.SDTextControl mctlTextControl;
		/// <summary>
		/// Internal SMTP client; the constructor only creates it when UseInternalEmailClient is
		/// set, so it can be null.
		/// </summary>
		private SMTP mclsSMTP ;
		/// <summary>
		/// True while PrintLetters or SendMails is looping; StartProcess returns at once while it
		/// is set, and CancelProcess clears it to make the loop break at its next pass.
		/// </summary>
		private bool mbIsRunning;
        /// <summary>
        /// Set by the caller; only the external-client send path reads it, to decide whether the
        /// body goes out as HTML with the document's images as extra attachments.
        /// </summary>
        public bool bUseHtml;
        #region Designercode
        private ZallaFen.Controls.IO.SDDoubleListBox sdDoubleListBox1;
		private System.Windows.Forms.Panel pnlCommands;
		private System.Windows.Forms.Panel pnlSelection;
		private DevExpress.XtraEditors.SimpleButton btnSearch;
		private System.Windows.Forms.Label lblInfo;
		private DevExpress.XtraEditors.SimpleButton btnCheck;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.GroupControl groupControlCategories;
		private DevExpress.XtraEditors.RadioGroup radioGroupAdresstyp;
		private DevExpress.XtraEditors.LabelControl lblSuchfeld;
		private ZallaFen.Controls.IO.SDTextBox txtSuchfeld;
		private DevExpress.XtraEditors.ProgressBarControl progressBar1;
		private ZallaFen.Controls.IO.SDCheckedComboBox cmbFreeTypes;
		private ZallaFen.Controls.IO.SDCheckedComboBox cmbTypes;
		private ZallaFen.Controls.IO.SDCheckedComboBox cmbContactTypes;
		// Der benötigte Designervariable.
		private System.ComponentModel.IContainer components = null;
        #endregion


        /// <summary>
        /// Settings are applied in a fixed order: form values from the system parameters before
        /// InitializeComponent, SetupForm after it. The text control passed by ref is only stored,
        /// and the loops write into that same instance.
        /// </summary>
        public frmSelectAdress(AppSettings clsX, DocsMerchandise clsDoc, ref ZallaFen.Controls.IO.SDTextControl ctlTextControl)
		{
			// Klassenvariablen setzen
			mclsAppSettings = clsX;
			
			// Formularwerte aus Systemparametern holen
			mclsAppSettings.SetFormValues(this);
			
			// Erforderlich für die Windows Form-Designerunterstützung
			InitializeComponent();
            mclsAppSettings.SetupForm(this);
					
			// Separate Klassen in lokale Variablen	
			this.Icon = AlneZo.GraphicsHelper.GetIconFromImage(SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, "0060", true));
			// über Parameter
			mclsDocs = clsDoc;
			mctlTextControl = ctlTextControl;	

			
			// Mailer initialisieren
			if (mclsAppSettings.UseInternalEmailClient) 
			{
				mclsSMTP = new SMTP();
				// Routes SMTP status messages to the info label while mails are being sent.
				mclsSMTP.StatusChanged += new SMTP.StatusChangedEvent(this.PsMailerCE_StatusChanged);
			}
		}

        /// <summary>
        /// Supplies the form border painter, built with the global default font name.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, LookAndFeel,GlobalSettings.WinFormsDefaultFontName);
        }
        #region Private Methods

        /// <summary>
        /// Escape and the cancel button both land here; while a run is active it only asks and
        /// clears mbIsRunning, and the loop stops after the current row, otherwise it closes the
        /// form.
        /// </summary>
        private void CancelProcess()
		{
			try
			{
				if (mbIsRunning)
				{
					if (mclsAppSettings.ExHandler.DlgQuestion(ExHandler.enuMsgNoPs.mlsCancelAbortProcess) == DialogResult.Yes)
					{
						mbIsRunning = false;
					}
				}
				else 
				{
					this.Close();
				}
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		/// <summary>
		/// Refresh repaints the label at once, so the text shows while a long loop is still running
		/// in the same UI thread.
		/// </summary>
		private void DisplayInfo(string msg)
		{
			lblInfo.Text = msg;
			lblInfo.Refresh();
		}

		/// <summary>
		/// The form settings are saved on every Dispose call, before components are released.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Vor dem Schliessen die Formulareinstellungen sichern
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
		/// Validates the selection, then runs SendMails when the document type is 95 and
		/// PrintLetters for any other type, and reports how many rows were processed.
		/// </summary>
		private void StartProcess()
		{
			int iRqRows=0;
			// -1 marks "no run happened", so the finally block shows the X-of-Y message only when
			// PrintLetters or SendMails actually returned; a validation exception leaves it at -1.
			int iRsRows=-1;
			if (mbIsRunning)
			{
				return;
			}
			try
			{


				// Prüfen, ob Werte ausgewählt
				int i = 0;
				// The selected-items table can be null before any search, so the count starts at 0
				// and that case is reported as "no records selected".
				if (sdDoubleListBox1.dataTableSelectedItems != null)
				{
					i = sdDoubleListBox1.dataTableSelectedItems.Rows.Count;
				}

				if (i == 0)
				{
					mclsAppSettings.ExHandler.ThrowException(ExHandler.enuMsgNoPs.mlsNoRecordsSelected);
				}
				iRqRows = sdDoubleListBox1.dataTableSelectedItems.Rows.Count;

				// Prüfen, ob in Demoversion maximale Serienbriefe überschritten werden
				if (mclsAppSettings.IsDemoversion & iRqRows > 5)
				{
					// With the demo version, more than five selected rows are rejected before any
					// output starts.
					mclsAppSettings.ExHandler.ThrowException(ExHandler.enuMsgNoPs.mlsDemoPrintLeastTenMailmergeItems);
				}

				// Email?
				if (mclsDocs.IdDocType.CInt() == 95)
				{
					// Emails eintragen
					iRsRows = SendMails();
				}
				else 
				{
					// Serienbrief drucken
					iRsRows = PrintLetters();
				}
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
			finally
			{
                // A run the user declined still reports, for example "0 of 12", because the send
                // and print methods return 0 in that case.
                if (iRsRows != -1)
                {
                    mclsAppSettings.DisplayMessageBox("InfoXOfYRecordsProcessed", iRsRows.ToString(), iRqRows.ToString());
                }
				DisplayInfo("");
				// Cleared even after an exception, so a failed run does not block the next start.
				mbIsRunning = false;
			}
		}

		/// <summary>
		/// Prints the document once for each selected row, filling the address fields from the
		/// database first. It returns how many rows were printed; rows whose address or contact
		/// cannot be read are skipped and stay in the list.
		/// </summary>
		private int PrintLetters()
		{
			int iRecords =0;
			try
			{
				// Dialog anzeigen
				System.Drawing.Printing.PrintDocument prndoc = new System.Drawing.Printing.PrintDocument();
				PrintDialog dlg = new PrintDialog();
				// The print dialog works on this PrintDocument, and the same object is passed to
				// TextControl.Print for each recipient, so the printer and page range chosen once
				// apply to every letter.
				dlg.Document = prndoc;
				
				// Progressbar setzen
				progressBar1.Position = 0;
				progressBar1.Properties.Step = 1;
				progressBar1.Properties.PercentView = true;
				progressBar1.Properties.Minimum = 0;
				// The bar runs from 0 to the starting row count and advances one step per printed
				// row.
				progressBar1.Properties.Maximum = sdDoubleListBox1.dataTableSelectedItems.Rows.Count;

				// Druckereinstellungen setzen
				dlg.PrinterSettings.FromPage = 1;
                // The page range defaults to the whole document, pages 1 to the text control's
                // page count.
                dlg.PrinterSettings.ToPage = mctlTextControl.TextControl.Pages;

				// Dialog anzeigen
				if (dlg.ShowDialog() != DialogResult.OK) 
				{
					// Cancelling the dialog returns before mbIsRunning is set, so nothing is
					// printed and 0 is reported.
					return 0;
				}
	
				// Das läuft jetzt
				mbIsRunning = true;

				System.Drawing.Color clrBack = mctlTextControl.TextControl.BackColor;
				// The background is switched to white for printing; the old colour is restored
				// after the loop, though not if an exception skips that line.
				mctlTextControl.TextControl.BackColor = System.Drawing.Color.White;
				Cursor.Current = Cursors.WaitCursor;
				
				// Adresse lesen
				Adress clsAdress = new Adress(mclsAppSettings.Connection);

				string sWhat;
				string sWhat2;
				// The row count is read on every pass because successful rows are removed inside
				// the loop.
				for (int i=0; i<sdDoubleListBox1.dataTableSelectedItems.Rows.Count; i++)
				{
					// System im Hintergrund arbeiten lassen
					System.Windows.Forms.Application.DoEvents();

					// Prüfen, ob abgebrochen wurde
					if (mbIsRunning == false) 
					{
						// DoEvents above lets button clicks and Escape run during the loop; a
						// cleared mbIsRunning then ends it here, and the rows left stay in the
						// list.
						break ;
					}
						
					// Alle ausgewählten Datensätze drucken
					DataRow row = sdDoubleListBox1.dataTableSelectedItems.Rows[i];

					// was drucken
					sWhat = row["IdContact"].ToString();
					// IdContact and IdAdress come from the columns btnSearch_Click filled; a row
					// without a contact has an empty IdContact.
					sWhat2 = row["IdAdress"].ToString();

					// Auswahlfeld für Person?
					if (row["Lettering"].ToString().IndexOf("[") > 1)
					{
						// Adresse und Ansprechpartner finden
						if (clsAdress.Read(sWhat2, ExHandler.enuExHandling.ReturnValue) == true && clsAdress.Contacts.Read(sWhat, ExHandler.enuExHandling.ReturnValue) == true)
						{
							// A Lettering with " [" past its first two characters marks a contact
							// row. Both the address and the contact have to be read, otherwise the
							// row is skipped without counting.
							DisplayInfo("Drucke Dokument für " + clsAdress.Contacts.Forename + " " + clsAdress.Contacts.Surname + " ...");

							// Firma/Kunde
							mctlTextControl.FieldTextSet(110, clsAdress.Contacts.IdAdress);
						
							// Prüfen, ob dieser Kontakt abweichende Adressdaten hat
							if (clsAdress.Contacts.UseCompanyAdress.CBoolean()) 
							{
								// Adresse lesen
								if (clsAdress.Read(clsAdress.Contacts.IdAdress.ToString(), ExHandler.enuExHandling.IgnoreException)) 
								{
									// When the contact uses its company address, the address is
									// read again by the contact's IdAdress and fills fields 111 to
									// 116. Otherwise the contact's own company, street and
									// zip/city values are used. In both cases field 102 gets the
									// demo marker when the letter module is missing.
									mctlTextControl.FieldTextSet(111, clsAdress.CompanyName1);
									mctlTextControl.FieldTextSet(112, clsAdress.CompanyName2);
									mctlTextControl.FieldTextSet(114, clsAdress.Street);
									mctlTextControl.FieldTextSet(115, clsAdress.Zip + " " + clsAdress.City);
									mctlTextControl.FieldTextSet(116, clsAdress.Country);
									if (mclsAppSettings.IsLetterModulInstalled == false) 
									{
										mctlTextControl.FieldTextSet(102, "*** DEMO ***");
									}
								}
							}
							else 
							{
								mctlTextControl.FieldTextSet(111, clsAdress.Contacts.CompanyName1);
								mctlTextControl.FieldTextSet(112, clsAdress.Contacts.CompanyName2);
								mctlTextControl.FieldTextSet(114, clsAdress.Contacts.Street);
								mctlTextControl.FieldTextSet(115, clsAdress.Contacts.Zip + " " + clsAdress.Contacts.City);
								if (mclsAppSettings.IsLetterModulInstalled == false) 
								{
									mctlTextControl.FieldTextSet(102, "*** DEMO ***");
								}
							}

							// Ansprechpartner
							mctlTextControl.FieldTextSet(127, clsAdress.Contacts.AttentionTo);
							// Contact-specific fields 127 and 128 get the attention line and
							// salutation.
							mctlTextControl.FieldTextSet(128, clsAdress.Contacts.Salutation);
						
							// Drucken
							mctlTextControl.TextControl.Print(prndoc);
						
							// Einen weitergehen
							iRecords++;
							// Removing the printed row shifts the next one into index i, so i is
							// lowered to visit it. With rows A, B, C and A printed: i goes 0 → -1
							// → 0, which is now B.
							sdDoubleListBox1.dataTableSelectedItems.Rows.RemoveAt(i);
							i --;

							// Statusfeld
							progressBar1.PerformStep();
							progressBar1.Update();
						}
					}
					else 
					{
						// Adresse finden
						if (clsAdress.Read(sWhat2, ExHandler.enuExHandling.ReturnValue)) 
						{
							// Address-only row: the address is read by IdAdress, field 110 gets
							// its ID, and the record is then read again by that same ID to fill
							// the address fields.
							DisplayInfo("Drucke Dokument für " + clsAdress.CompanyName1 + " " + clsAdress.CompanyName2 + " ...");

							// Adresse
							mctlTextControl.FieldTextSet(110, clsAdress.ID);
						
							// Mit Kundedatensatz versorgen
							if (clsAdress.Read(clsAdress.ID.ToString(), ExHandler.enuExHandling.  IgnoreException)) 
							{
								mctlTextControl.FieldTextSet(111, clsAdress.CompanyName1);
								mctlTextControl.FieldTextSet(112, clsAdress.CompanyName2);
								mctlTextControl.FieldTextSet(114, clsAdress.Street);
								mctlTextControl.FieldTextSet(115, clsAdress.Zip + " " + clsAdress.City);
								mctlTextControl.FieldTextSet(116, clsAdress.Country);
								if (mclsAppSettings.IsLetterModulInstalled == false) 
								{
									mctlTextControl.FieldTextSet(102, "*** DEMO ***");
								}
							}
							// The contact fields are emptied so that the values of a contact
							// printed earlier do not appear on an address-only letter.
							mctlTextControl.FieldTextSet(127, "");
							mctlTextControl.FieldTextSet(128, "");
						
							// Drucken
							mctlTextControl.TextControl.Print(prndoc);
						
							// Einen weitergehen
							iRecords++;
							sdDoubleListBox1.dataTableSelectedItems.Rows.RemoveAt(i);
							i --;
							
							// Statusfeld
							progressBar1.PerformStep();
							progressBar1.Update();
						}
					}
				}

				// Hintergrundfarbe zurücksetzen
				mctlTextControl.TextControl.BackColor = clrBack;
						
				// Progressbar zurücksetzen
				progressBar1.Position = progressBar1.Properties.Maximum;
			}
			catch (Exception exc)
			{
				// The error is only shown; the count of rows printed before the failure is still
				// returned.
				mclsAppSettings.ExHandler.HandleException(exc, ExHandler.enuExHandling.OutputOnly);
			}
			finally
			{
				// Runs after the early return as well, so the wait cursor never stays on.
				Cursor.Current = Cursors.Default;
			}
			return iRecords;
		}


        /// <summary>
        /// Builds the Outlook attachment list in two parts. First the document's stored files are
        /// added by value, using path plus file name from each row. Then every image in the text
        /// control is added as an embedded item. With 2 file rows and 1 image there are 3 items,
        /// and the image is shown as "image1." plus its extension.
        /// </summary>
        private System.Collections.Generic.List<ZallaFen.RedemptionHelper.RedemptionListAttachmentItem> GetOutlookAttachments(DataTable dtAttachments)
        {
            System.Collections.Generic.List<ZallaFen.RedemptionHelper.RedemptionListAttachmentItem> lst = new System.Collections.Generic.List<ZallaFen.RedemptionHelper.RedemptionListAttachmentItem>();
            ZallaFen.RedemptionHelper.RedemptionListAttachmentItem item = null;

            for (int i = 0; i <dtAttachments.Rows.Count;i++ )
            {
                // AddSlashToPath is called with true before the file name is added, so that path
                // and name are joined by a separator.
                string sFilename = ZallaFen.Routines.AddSlashToPath(dtAttachments.Rows[i]["FilePath"].ToString(), true) + dtAttachments.Rows[i]["FileName"].ToString();
                item = new ZallaFen.RedemptionHelper.RedemptionListAttachmentItem();
                item.AttachmentPath = sFilename;
                item.AttachmentType = Redemption.rdoAttachmentType.olByValue;
                lst.Add(item);
            }

            /* Wenn das Dokument Bilder beinhaltet, dann werden diese Bilder mit an die Email angehängt.
             * Dafür werden die vom TXTextControl gespeicherten Bilddateien als Anhang eingebettet.
             */ 
            int seq = 1;
            // seq starts at 1 and rises once per image, so the display names run image1, image2,
            // and so on, in the order of the control's Images collection.
            foreach (TXTextControl.Image textImage in mctlTextControl.TextControl.Images)
            {
                item = new ZallaFen.RedemptionHelper.RedemptionListAttachmentItem();
                
                item.AttachmentPath = textImage.FileName;
                item.AttachmentDisplayName = "image" + seq.ToString() + "." + ZallaFen.Routines.FileExtension(item.AttachmentPath);
                item.AttachmentType = Redemption.rdoAttachmentType.olEmbeddedItem;
                
                lst.Add(item);
                seq++ ;
            }
            return lst;
        }

		/// <summary>
		/// Sends the document to every selected row once the user confirms, and returns how many
		/// rows were counted as sent. The recipient kind is taken from the Lettering marker: " ["
		/// for a contact, " (" for an employee, and anything else for an address. Each kind then
		/// uses one of three send paths: internal SMTP, Outlook through Redemption, or an external
		/// client.
		/// </summary>
		private int SendMails()
		{
			int iRecords =0;

			try
			{
				// Prüfen, ob Versand bestätigt wird
				if (mclsAppSettings.Question("QstSendMails", sdDoubleListBox1.dataTableSelectedItems.Rows.Count) != DialogResult.Yes)
				{
					// Declining the question returns 0 before mbIsRunning is set, so nothing is
					// sent.
					return 0;
				}

				// Das läuft jetzt
				mbIsRunning = true;

				// Progressbar setzen
				progressBar1.Position = 0;
				progressBar1.Properties.Step = 1;
				progressBar1.Properties.PercentView = true;
				progressBar1.Properties.Minimum = 0;
				progressBar1.Properties.Maximum = sdDoubleListBox1.dataTableSelectedItems.Rows.Count;

				// Wie Email versenden
				bool bInternalMail = mclsAppSettings.UseInternalEmailClient && !mclsAppSettings.IniValues.Email_UseOutlook;

                // The internal path needs both the internal client setting and Outlook not being
                // chosen; this flag picks the first send branch inside the loop.
                Cursor.Current = Cursors.WaitCursor;

				Adress clsAdress = new Adress(mclsAppSettings.Connection);
				Employees clsEmployee = new Employees(mclsAppSettings.Connection);

				// Attachments holen
				FileAttachments clsAttach = new FileAttachments(mclsAppSettings.Connection);
				// The attachment rows are looked up once, through an ID built from the document's
				// ID, type and company, and are reused for every recipient.
				DataTable tab = clsAttach.Query(mclsDocs.Tablename, "ID",  clsAttach.GenerateEmailID(ZallaFen.DataHandler.CInt(mclsDocs.IdDoc), ZallaFen.DataHandler.CInt(mclsDocs.IdDocType), ZallaFen.DataHandler.CInt(mclsDocs.IdCompany)), ExHandler.enuExHandling.ResultMustHaveRows);

				/* 
				* Vorbereitung EmailClient:
				* Redemption wird benutzt, falls Outlook eingestellt ist,
				* ansonsten wird ggf. der interne SMTP-Client verbunden.
                */

                ZallaFen.RedemptionHelper oRedemption = null;


				// Outlook takes priority over the internal SMTP client. With Outlook set, mclsSMTP
				// is never connected, and bInternalMail is false, so the loop below uses Outlook.
				if (mclsAppSettings.IniValues.Email_UseOutlook)
				{
                    // The Redemption helper is only created here, and only the Outlook branches in
                    // the loop use it.
                    oRedemption = new ZallaFen.RedemptionHelper();
				}
				else if (bInternalMail) 
				{
					// The sender and subject are the same for all recipients, so they are set and
					// the connection opened once, before the loop.
					mclsAppSettings.SetupSMTPInstance(ref mclsSMTP);
					mclsSMTP.From = mclsDocs.Recipients.EmailFrom.ToString();
					mclsSMTP.Subject = mclsDocs.Subject.ToString();
					mclsSMTP.Connect();
				}

				// Böse Schleife (und doch verkürzt)
				for (int i=0; i<sdDoubleListBox1.dataTableSelectedItems.Rows.Count; i++) 
				{
					// System im Hintergrund arbeiten lassen
					System.Windows.Forms.Application.DoEvents();

					//Prüfen, ob abgebrochen wurde
					if (mbIsRunning == false) 
					{
						// Checked after DoEvents, so a cancel given during the previous send stops
						// the loop before the next recipient.
						break ;
					}
						
					// Datenzeile lesen
					DataRow row = sdDoubleListBox1.dataTableSelectedItems.Rows[i];

					// eindeutige ID
					string sContId = row["IdContact"].ToString();
					string sAdrId = row["IdAdress"].ToString();
					// IdEmployee is filled only for employee rows.
					string sEmpId = row["IdEmployee"].ToString();

					// Prüfen, ob Email Feld
                    if (row["Lettering"].ToString().IndexOf("[") > 1)
					{
						// in Contacts suchen
						if (clsAdress.Read(sAdrId, ExHandler.enuExHandling.ReturnValue) == true && clsAdress.Contacts.Read(sContId, ExHandler.enuExHandling.ReturnValue) == true)
						{
							// Contact recipient: both the address and the contact must be read,
							// and the business email of the contact is used.
							DisplayInfo("Sende Email an " + clsAdress.Contacts.EmailBusiness + " ...");
						
							// Ansprechpartner
							mctlTextControl.FieldTextSet(127, clsAdress.Contacts.AttentionTo);
							mctlTextControl.FieldTextSet(128, clsAdress.Contacts.Salutation);

							// Email und Attachment setzen
							if (bInternalMail)
							{
								// The internal client sends the plain text of the control. Its
								// attachment list is cleared and rebuilt from the same rows for
								// each recipient, so files do not pile up from earlier sends.
								mclsSMTP.MessageText = mctlTextControl.TextControl.Text;
								mclsSMTP.Attachments.Clear();
								foreach( DataRow rownow in tab.Rows)
								{
									MailAttachment att = new MailAttachment();
									att.Filename =  ZallaFen.Routines.AddSlashToPath(rownow["FilePath"].ToString(), true) + rownow["FileName"].ToString();
									mclsSMTP.Attachments.Add(att);
								}
								// The row is counted and removed only when SendMail returns true.
								// If the user chose Ignore, the row stays and i is not lowered.
								if (SendMail(ZallaFen.DataHandler.CString(clsAdress.Contacts.EmailBusiness)))
								{
									iRecords++;
									sdDoubleListBox1.dataTableSelectedItems.Rows.RemoveAt(i);
									i --;
								}
							}
							else if (mclsAppSettings.IniValues.Email_UseOutlook)
							{
								// Message holen und HTML ohne HTML-Definitionsteil
								mctlTextControl.SwitchEditMode(true);
								
                                string sMessageText = mctlTextControl.TextControl.Text;
	                            // Save with HTMLFormat replaces the plain text put into
	                            // sMessageText on the line before.
	                            mctlTextControl.TextControl.Save(out sMessageText, StringStreamType.HTMLFormat);
	                            mctlTextControl.SwitchEditMode(false);
								sMessageText = ZallaFen.Routines.PrepareHTMLForEmail(sMessageText);
                                // The attachment list, with the files plus the control's images,
                                // is rebuilt for each recipient.
                                List<ZallaFen.RedemptionHelper.RedemptionListAttachmentItem> lstAttach = GetOutlookAttachments(tab);
                                
                                // The last two arguments pass the read-request and display-mail
                                // settings to the Redemption helper.
                                if (oRedemption.SendMail(ZallaFen.DataHandler.CString(clsAdress.Contacts.EmailBusiness),ZallaFen.DataHandler.CString(mclsDocs.Recipients.EmailFrom),"","", ZallaFen.DataHandler.CString(mclsDocs.Subject), sMessageText, lstAttach,mclsAppSettings.IniValues.Email_UseOutlookReadRequest,mclsAppSettings.IniValues.Email_OutlookDisplayMail))
								{
									iRecords++;
									sdDoubleListBox1.dataTableSelectedItems.Rows.RemoveAt(i);
									i --;
								}
							}
							else 
							{
								// Message holen wegen Attachments
								mctlTextControl.SwitchEditMode(true);
								string sMessageText = mctlTextControl.TextControl.Text;
								// External clients get plain text unless bUseHtml is set. In that
								// case the HTML is saved and prepared with
								// PrepareHTMLForThunderbird, and iImageCount reserves room for the
								// images.
								bool bMakeHTML = bUseHtml;
								int iImageCount = 0;
								if (bMakeHTML)
								{
									// HTML Bilder als Anhänge durch TXTextContol je Bilder als HTML (Word8-17) abspeichern
									iImageCount = mctlTextControl.TextControl.Images.Count;
									mctlTextControl.TextControl.Save(out sMessageText, StringStreamType.HTMLFormat);
                                    sMessageText = ZallaFen.Routines.PrepareHTMLForThunderbird(sMessageText); ;
                                }
								mctlTextControl.SwitchEditMode(false);
								
								// Prüfen, ob es ein Attachment gibt
								int iAttachCount = tab.Rows.Count;
								// Files take the first slots and images follow. With 2 files and 3
								// images the array has 5 slots: 0–1 hold files, 2–4 hold images.
								// Without HTML it holds only the 2 files.
								string[] sAttach = new string[iAttachCount +iImageCount];
								for( int k=0; k<tab.Rows.Count;k++ )
								{
									string sFilename = ZallaFen.Routines.AddSlashToPath(tab.Rows[k]["FilePath"].ToString(), true) + tab.Rows[k]["FileName"].ToString();
									sAttach.SetValue(sFilename,k);
								}
								if (bMakeHTML)
								{
									int j = 0;
									foreach(TXTextControl.Image textImage in mctlTextControl.TextControl.Images)
									{
										sAttach.SetValue(textImage.FileName,iAttachCount + j );
										j++;
									}
								}	
								// versenden
								if (bMakeHTML && mclsAppSettings.IniValues.Email_UseThunderbird)
								{
									// The client is chosen in order: Thunderbird (only with HTML),
									// then Consolidate, then the webmail client with the user's
									// SMTP login, and finally Simple MAPI.
									ZallaFen.Thunderbird.SendMail(clsAdress.Contacts.EmailBusiness.ToString(),"","",mclsDocs.Subject.ToString(),sMessageText,sAttach, true, true);
								}
								else if (mclsAppSettings.IniValues.Email_UseConsolidate) 
									{
										ZallaFen.Consolidate.SendMail(clsAdress.Contacts.EmailBusiness.ToString(),"","",mclsDocs.Subject.ToString(),sMessageText,sAttach);
									}
                                else if (mclsAppSettings.IniValues.Email_UseWebmailClient)
                                {
                                    ZallaFen.SmtpMailMessage oSmail = new ZallaFen.SmtpMailMessage(mclsAppSettings.UserSMTPServerLogin, mclsAppSettings.UserSMTPPassword, mclsAppSettings.IniValues.Email_WebmailProvider);
                                    oSmail.SendMail(clsAdress.Contacts.EmailBusiness.ToString(), "", "", mclsDocs.Subject.ToString(), sMessageText, sAttach);
                                }
                                else 
								{
									AppRoutines.SendMailSimpleMapi(clsAdress.Contacts.EmailBusiness.ToString(),mclsDocs.Subject.ToString(),sMessageText,sAttach);
								}
								// Zeile entfernen
								iRecords++;
								// On this path the row is counted and removed right after the
								// client call, whichever client was used.
								sdDoubleListBox1.dataTableSelectedItems.Rows.RemoveAt(i);
								i --;
							}
	
							// Statusfeld
							progressBar1.PerformStep();
							// The bar steps once for each recipient that was read, whether or not
							// the send path removed the row.
							progressBar1.Update();
						}	// if read
					}
					else if (row["Lettering"].ToString().IndexOf("(") > 1)
					{
						// Adressdaten lesen	
						if (clsEmployee.Read(sEmpId, ExHandler.enuExHandling.ReturnValue))
						{
							// Employee recipient: the employee record is read by IdEmployee and
							// its Email value is the target; fields 127 and 128 are emptied
							// because there is no contact.
							DisplayInfo("Sende Email an " + clsEmployee.Email + " ...");

							// Ansprechpartner
							mctlTextControl.FieldTextSet(127, "");
							mctlTextControl.FieldTextSet(128, "");

							// Email und Attachment setzen
							if (bInternalMail)
							{
								mclsSMTP.MessageText = mctlTextControl.TextControl.Text;
								mclsSMTP.Attachments.Clear();
								foreach( DataRow rownow in tab.Rows)
								{
									MailAttachment att = new MailAttachment();
									att.Filename =  ZallaFen.Routines.AddSlashToPath(rownow["FilePath"].ToString(), true) + rownow["FileName"].ToString();
									mclsSMTP.Attachments.Add(att);
								}
								// Same internal SMTP handling as the contact branch, sent to the
								// employee's email.
								if (SendMail(clsEmployee.Email.ToString()))
								{
									iRecords++;
									sdDoubleListBox1.dataTableSelectedItems.Rows.RemoveAt(i);
									i --;
								}
							}
							else if (mclsAppSettings.IniValues.Email_UseOutlook) 
							{
								// Message holen und HTML ohne HTML-Definitionsteil
								mctlTextControl.SwitchEditMode(true);
								
                                string sMessageText = mctlTextControl.TextControl.Text;
								mctlTextControl.TextControl.Save(out sMessageText, StringStreamType.HTMLFormat);
	                            mctlTextControl.SwitchEditMode(false);
                                sMessageText = ZallaFen.Routines.PrepareHTMLForEmail(sMessageText);
                                List<ZallaFen.RedemptionHelper.RedemptionListAttachmentItem> lstAttach = GetOutlookAttachments(tab);

                                // Same Outlook handling as the contact branch, sent to the
                                // employee's email.
                                if ( oRedemption.SendMail(clsEmployee.Email.ToString(),ZallaFen.DataHandler.CString(mclsDocs.Recipients.EmailFrom),"","", ZallaFen.DataHandler.CString(mclsDocs.Subject), sMessageText, lstAttach, mclsAppSettings.IniValues.Email_UseOutlookReadRequest, mclsAppSettings.IniValues.Email_OutlookDisplayMail))
								{
									iRecords++;
									sdDoubleListBox1.dataTableSelectedItems.Rows.RemoveAt(i);
									i --;
								}
							
							}
							else 
							{
								// Message holen wegen Attachments
								mctlTextControl.SwitchEditMode(true);
								string sMessageText = mctlTextControl.TextControl.Text;
								bool bMakeHTML = bUseHtml;
								int iImageCount = 0;
								if (bMakeHTML)
								{
									// HTML Bilder als Anhänge durch TXTextContol je Bilder als HTML (Word8-17) abspeichern
									iImageCount = mctlTextControl.TextControl.Images.Count;
									mctlTextControl.TextControl.Save(out sMessageText, StringStreamType.HTMLFormat);
                                    sMessageText = ZallaFen.Routines.PrepareHTMLForThunderbird(sMessageText);
								}
								mctlTextControl.SwitchEditMode(false);
							
								// Prüfen, ob es ein Attachment gibt
								int iAttachCount = tab.Rows.Count;
								string[] sAttach = new string[iAttachCount +iImageCount];
								for( int k=0; k<tab.Rows.Count;k++ )
								{
									string sFilename = ZallaFen.Routines.AddSlashToPath(tab.Rows[k]["FilePath"].ToString(), true) + tab.Rows[k]["FileName"].ToString();
									sAttach.SetValue(sFilename,k);
								}
								if (bMakeHTML)
									{
									int j = 0;
									foreach(TXTextControl.Image textImage in mctlTextControl.TextControl.Images)
									{
										sAttach.SetValue(textImage.FileName,iAttachCount + j );
										j++;
									}
								}	
								// versenden
								if (bMakeHTML && mclsAppSettings.IniValues.Email_UseThunderbird)
								{
									// Same client order as the contact branch: Thunderbird with
									// HTML, then Consolidate, webmail, and Simple MAPI.
									ZallaFen.Thunderbird.SendMail(clsEmployee.Email.ToString(),"","",mclsDocs.Subject.ToString(),sMessageText,sAttach, true, true);
								}
								else if (mclsAppSettings.IniValues.Email_UseConsolidate) 
								{
                                    ZallaFen.Consolidate.SendMail(clsEmployee.Email.ToString(), "", "", mclsDocs.Subject.ToString(), sMessageText, sAttach);
								}
                                else if (mclsAppSettings.IniValues.Email_UseWebmailClient)
                                {
                                    ZallaFen.SmtpMailMessage oSmail = new ZallaFen.SmtpMailMessage(mclsAppSettings.UserSMTPServerLogin, mclsAppSettings.UserSMTPPassword, mclsAppSettings.IniValues.Email_WebmailProvider);
                                    oSmail.SendMail(clsEmployee.Email.ToString(),  "", "", mclsDocs.Subject.ToString(), sMessageText, sAttach);
                                }
								else
                                {
                                    AppRoutines.SendMailSimpleMapi(clsEmployee.Email.ToString(), mclsDocs.Subject.ToString(), sMessageText, sAttach);
                                }
								// Zeile entfernen
								iRecords++;
								sdDoubleListBox1.dataTableSelectedItems.Rows.RemoveAt(i);
								i --;
							}
	
							// Statusfeld
							progressBar1.PerformStep();
							progressBar1.Update();
						}	// if read
					}
					else {
						// Wenn Feld leer ist, Adressnr setzen (kann nur das " [" entfernt sein)
						if (string.IsNullOrEmpty(sContId) & string.IsNullOrEmpty(sAdrId) == false) sContId = sAdrId;
						// Mit Kundedatensatz versorgen
						if (clsAdress.Read(sContId, ExHandler.enuExHandling.ReturnValue) == true) 
						{
							// Address recipient: the Email of the address record is used; fields
							// 127 and 128 are emptied.
							DisplayInfo("Sende Email an " + clsAdress.Email + " ...");

							// Ansprechpartner
							mctlTextControl.FieldTextSet(127, "");
							mctlTextControl.FieldTextSet(128, "");

							// Email und Attachment setzen
							if (bInternalMail)
							{
								mclsSMTP.MessageText = mctlTextControl.TextControl.Text;
								mclsSMTP.Attachments.Clear();
								foreach( DataRow rownow in tab.Rows)
								{
									MailAttachment att = new MailAttachment();
									att.Filename =  ZallaFen.Routines.AddSlashToPath(rownow["FilePath"].ToString(), true) + rownow["FileName"].ToString();
									mclsSMTP.Attachments.Add(att);
								}
								// Same internal SMTP handling as the other branches, sent to the
								// address email.
								if (SendMail(clsAdress.Email.ToString()))
								{
									iRecords++;
									sdDoubleListBox1.dataTableSelectedItems.Rows.RemoveAt(i);
									i --;
								}
							}
							else if (mclsAppSettings.IniValues.Email_UseOutlook) 
							{
							
								// Message holen und HTML ohne HTML-Definitionsteil
								mctlTextControl.SwitchEditMode(true);
                                string sMessageText = mctlTextControl.TextControl.Text;
								mctlTextControl.TextControl.Save(out sMessageText, StringStreamType.HTMLFormat);
								mctlTextControl.SwitchEditMode(false);
                                sMessageText = ZallaFen.Routines.PrepareHTMLForEmail(sMessageText);
                                List<ZallaFen.RedemptionHelper.RedemptionListAttachmentItem> lstAttach = GetOutlookAttachments(tab);
                                // Same Outlook handling as the other branches, sent to the address
                                // email.
                                if (oRedemption.SendMail(clsAdress.Email.ToString(),ZallaFen.DataHandler.CString(mclsDocs.Recipients.EmailFrom),"","", ZallaFen.DataHandler.CString(mclsDocs.Subject), sMessageText, lstAttach, mclsAppSettings.IniValues.Email_UseOutlookReadRequest, mclsAppSettings.IniValues.Email_OutlookDisplayMail))
								{
									iRecords++;
									sdDoubleListBox1.dataTableSelectedItems.Rows.RemoveAt(i);
									i --;
								}
							
							}
							else 
							{
								// Message holen wegen Attachments
								mctlTextControl.SwitchEditMode(true);
								string sMessageText = mctlTextControl.TextControl.Text;
								bool bMakeHTML = bUseHtml;
								int iImageCount = 0;
								if (bMakeHTML)
								{
									// HTML Bilder als Anhänge durch TXTextContol je Bilder als HTML (Word8-17) abspeichern
									iImageCount = mctlTextControl.TextControl.Images.Count;
									mctlTextControl.TextControl.Save(out sMessageText, StringStreamType.HTMLFormat);
                                    sMessageText = ZallaFen.Routines.PrepareHTMLForThunderbird(sMessageText);
                                }
								mctlTextControl.SwitchEditMode(false);
							
								// Prüfen, ob es ein Attachment gibt
								int iAttachCount = tab.Rows.Count;
								string[] sAttach = new string[iAttachCount +iImageCount];
								for( int k=0; k<tab.Rows.Count;k++ )
								{
									string sFilename = ZallaFen.Routines.AddSlashToPath(tab.Rows[k]["FilePath"].ToString(), true) + tab.Rows[k]["FileName"].ToString();
									sAttach.SetValue(sFilename,k);
								}
								if (bMakeHTML)
								{
									int j = 0;
									foreach(TXTextControl.Image textImage in mctlTextControl.TextControl.Images)
									{
										sAttach.SetValue(textImage.FileName,iAttachCount + j );
										j++;
									}
								}	
								// versenden
								if (bMakeHTML && mclsAppSettings.IniValues.Email_UseThunderbird)
								{
									// Same client order as the other branches, sent to the address
									// email.
									ZallaFen.Thunderbird.SendMail(clsAdress.Email.ToString(),"","",mclsDocs.Subject.ToString(),sMessageText,sAttach, true, true);
								}
								else if (mclsAppSettings.IniValues.Email_UseConsolidate) 
								{
                                    ZallaFen.Consolidate.SendMail(clsAdress.Email.ToString(), "", "", mclsDocs.Subject.ToString(), sMessageText, sAttach);
								}
                                else if (mclsAppSettings.IniValues.Email_UseWebmailClient)
                                {
                                    ZallaFen.SmtpMailMessage oSmail = new ZallaFen.SmtpMailMessage(mclsAppSettings.UserSMTPServerLogin, mclsAppSettings.UserSMTPPassword, mclsAppSettings.IniValues.Email_WebmailProvider);
                                    oSmail.SendMail(clsAdress.Email.ToString(), "", "", mclsDocs.Subject.ToString(), sMessageText, sAttach);
                                }
								else
                                {
                                    AppRoutines.SendMailSimpleMapi(clsAdress.Email.ToString(), mclsDocs.Subject.ToString(), sMessageText, sAttach);
                                }
								// Zeile entfernen
								iRecords++;
								sdDoubleListBox1.dataTableSelectedItems.Rows.RemoveAt(i);
								i --;
							}
	
							// Statusfeld
							progressBar1.PerformStep();
							progressBar1.Update();
						}
					}
				}
				// Progressbar setzen
				progressBar1.Position = progressBar1.Properties.Maximum;
			}
			catch (Exception exc)
			{
				// The error is only shown; the count of sends made before the failure is still
				// returned.
				mclsAppSettings.ExHandler.HandleException(exc, ExHandler.enuExHandling.OutputOnly);
			}
			finally
			{
				if (mclsSMTP != null)
				{
					// Disconnect runs whenever the SMTP client exists, including after an early
					// return or an exception.
					mclsSMTP.Disconnect();
				}
				Cursor.Current = Cursors.Default;
				}
			return iRecords;
		}

		/// <summary>
		/// Sends the prepared SMTP message to one address. On an exception the user chooses Abort,
		/// Retry or Ignore.
		/// </summary>
		private bool SendMail(string sSendTo)
		{
			// Sendet das Email an den SMTP Server
			
			try 
			{
				mclsSMTP.SendTo = sSendTo;

				// Senden
				mclsSMTP.Send();
				
				return true;
			}
			catch (System.Exception exc) 
			{
				// Abort passes the cannot-send message to ThrowException and yields false if
				// control returns. Ignore yields false, so the row stays in the list.
				DialogResult dlgres = mclsAppSettings.ExHandler.ShowException(exc,MessageBoxButtons.AbortRetryIgnore);
				if (dlgres == DialogResult.Abort)
				{
					mclsAppSettings.ExHandler.ThrowException(ExHandler.enuMsgNoPs.txtErrorCanNotSendEmail);
					return false;
				}
				else if (dlgres == DialogResult.Retry)
				{
					// Retry calls SendMail again with the same address, one nested call per retry,
					// until a send succeeds or the user picks another option.
					return SendMail(sSendTo);
				}
				else
				{
					return false;
				}
			}
		}
		#endregion

		#region Component Designer generated code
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
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
			this.sdDoubleListBox1 = new ZallaFen.Controls.IO.SDDoubleListBox();
			this.pnlCommands = new System.Windows.Forms.Panel();
			this.progressBar1 = new DevExpress.XtraEditors.ProgressBarControl();
			this.lblInfo = new System.Windows.Forms.Label();
			this.pnlSelection = new System.Windows.Forms.Panel();
			this.lblSuchfeld = new DevExpress.XtraEditors.LabelControl();
			this.txtSuchfeld = new ZallaFen.Controls.IO.SDTextBox();
			this.radioGroupAdresstyp = new DevExpress.XtraEditors.RadioGroup();
			this.groupControlCategories = new DevExpress.XtraEditors.GroupControl();
			this.cmbContactTypes = new ZallaFen.Controls.IO.SDCheckedComboBox();
			this.cmbFreeTypes = new ZallaFen.Controls.IO.SDCheckedComboBox();
			this.cmbTypes = new ZallaFen.Controls.IO.SDCheckedComboBox();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
			this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
			this.pnlCommands.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.progressBar1.Properties)).BeginInit();
			this.pnlSelection.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupAdresstyp.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControlCategories)).BeginInit();
			this.groupControlCategories.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbContactTypes.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbFreeTypes.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbTypes.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// sdDoubleListBox1
			// 
			this.sdDoubleListBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.sdDoubleListBox1.dataTableSelectedItems = null;
			this.sdDoubleListBox1.Location = new System.Drawing.Point(0, 46);
			this.sdDoubleListBox1.Name = "sdDoubleListBox1";
			this.sdDoubleListBox1.Size = new System.Drawing.Size(643, 288);
			this.sdDoubleListBox1.TabIndex = 4;
			// 
			// pnlCommands
			// 
			this.pnlCommands.Controls.Add(this.progressBar1);
			this.pnlCommands.Controls.Add(this.lblInfo);
			this.pnlCommands.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlCommands.Location = new System.Drawing.Point(0, 0);
			this.pnlCommands.Name = "pnlCommands";
			this.pnlCommands.Size = new System.Drawing.Size(643, 43);
			this.pnlCommands.TabIndex = 3;
			// 
			// progressBar1
			// 
			this.progressBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.progressBar1.Location = new System.Drawing.Point(0, 35);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(643, 8);
			this.progressBar1.TabIndex = 12;
			// 
			// lblInfo
			// 
			this.lblInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblInfo.Location = new System.Drawing.Point(0, 0);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(643, 35);
			this.lblInfo.TabIndex = 1000;
			// 
			// pnlSelection
			// 
			this.pnlSelection.Controls.Add(this.lblSuchfeld);
			this.pnlSelection.Controls.Add(this.txtSuchfeld);
			this.pnlSelection.Controls.Add(this.radioGroupAdresstyp);
			this.pnlSelection.Controls.Add(this.groupControlCategories);
			this.pnlSelection.Controls.Add(this.btnCancel);
			this.pnlSelection.Controls.Add(this.btnCheck);
			this.pnlSelection.Controls.Add(this.btnSearch);
			this.pnlSelection.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlSelection.Location = new System.Drawing.Point(0, 340);
			this.pnlSelection.Name = "pnlSelection";
			this.pnlSelection.Size = new System.Drawing.Size(643, 80);
			this.pnlSelection.TabIndex = 4;
			this.pnlSelection.Enter += new System.EventHandler(this.pnlSelection_Enter);
			this.pnlSelection.Leave += new System.EventHandler(this.pnlSelection_Leave);
			// 
			// lblSuchfeld
			// 
			this.lblSuchfeld.Appearance.Options.UseFont = true;
			this.lblSuchfeld.Location = new System.Drawing.Point(9, 33);
			this.lblSuchfeld.Name = "lblSuchfeld";
			this.lblSuchfeld.Size = new System.Drawing.Size(55, 13);
			this.lblSuchfeld.TabIndex = 12;
			this.lblSuchfeld.Text = "Suchbegriff";
			// 
			// txtSuchfeld
			// 
			this.txtSuchfeld.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.txtSuchfeld.DataField = "";
			this.txtSuchfeld.Location = new System.Drawing.Point(7, 51);
			this.txtSuchfeld.MaxLength = 0;
			this.txtSuchfeld.Name = "txtSuchfeld";
			this.txtSuchfeld.Properties.NullValuePromptAlwaysVisible = false;
            this.txtSuchfeld.Size = new System.Drawing.Size(143, 20);
			this.txtSuchfeld.TabIndex = 1;
			this.txtSuchfeld.TypeCode = 0;
			this.txtSuchfeld.UseParentFont = true;
			// 
			// radioGroupAdresstyp
			// 
			this.radioGroupAdresstyp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.radioGroupAdresstyp.EditValue = 0;
			this.radioGroupAdresstyp.Location = new System.Drawing.Point(378, 3);
			this.radioGroupAdresstyp.Name = "radioGroupAdresstyp";
			this.radioGroupAdresstyp.Properties.Appearance.Options.UseFont = true;
			this.radioGroupAdresstyp.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "  Alle"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "  Kunden"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "  Lieferanten"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(3, "  Mitarbeiter")});
			this.radioGroupAdresstyp.Size = new System.Drawing.Size(118, 74);
			this.radioGroupAdresstyp.TabIndex = 6;
			// 
			// groupControlCategories
			// 
			this.groupControlCategories.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.groupControlCategories.CaptionLocation = DevExpress.Utils.Locations.Left;
			this.groupControlCategories.Controls.Add(this.cmbContactTypes);
			this.groupControlCategories.Controls.Add(this.cmbFreeTypes);
			this.groupControlCategories.Controls.Add(this.cmbTypes);
			this.groupControlCategories.Location = new System.Drawing.Point(156, 3);
			this.groupControlCategories.Name = "groupControlCategories";
			this.groupControlCategories.Size = new System.Drawing.Size(214, 75);
			this.groupControlCategories.TabIndex = 2;
			this.groupControlCategories.Text = "Kategorie";
			// 
			// cmbContactTypes
			// 
			this.cmbContactTypes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbContactTypes.DataBaseType = ZallaFen.DataHandler.SupportedDatabases.Microsoft;
			this.cmbContactTypes.DataField = "TargetId";
			this.cmbContactTypes.DataSource = null;
			this.cmbContactTypes.DisplayMember = "Description";
			this.cmbContactTypes.FormatString = "";
			this.cmbContactTypes.Location = new System.Drawing.Point(25, 52);
			this.cmbContactTypes.Name = "cmbContactTypes";
			this.cmbContactTypes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
			this.cmbContactTypes.Properties.DisplayMember = "Description";
			this.cmbContactTypes.Properties.ValueMember = "Nr";
			this.cmbContactTypes.ReadOnly = false;
			this.cmbContactTypes.Size = new System.Drawing.Size(182, 20);
			this.cmbContactTypes.TabIndex = 15;
			this.cmbContactTypes.TypeCode = 0;
			this.cmbContactTypes.UseParentFont = true;
			this.cmbContactTypes.ValueMember = "Nr";
			this.cmbContactTypes.ValuePraefix = "";
			// 
			// cmbFreeTypes
			// 
			this.cmbFreeTypes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbFreeTypes.DataBaseType = ZallaFen.DataHandler.SupportedDatabases.Microsoft;
			this.cmbFreeTypes.DataField = "R1.TargetId";
			this.cmbFreeTypes.DataSource = null;
			this.cmbFreeTypes.DisplayMember = "Description";
			this.cmbFreeTypes.FormatString = "";
			this.cmbFreeTypes.Location = new System.Drawing.Point(25, 28);
			this.cmbFreeTypes.Name = "cmbFreeTypes";
			this.cmbFreeTypes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
			this.cmbFreeTypes.Properties.DisplayMember = "Description";
			this.cmbFreeTypes.Properties.ValueMember = "Nr";
			this.cmbFreeTypes.ReadOnly = false;
			this.cmbFreeTypes.Size = new System.Drawing.Size(182, 20);
			this.cmbFreeTypes.TabIndex = 14;
			this.cmbFreeTypes.TypeCode = 0;
			this.cmbFreeTypes.UseParentFont = true;
			this.cmbFreeTypes.ValueMember = "Nr";
			this.cmbFreeTypes.ValuePraefix = "";
			// 
			// cmbTypes
			// 
			this.cmbTypes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbTypes.DataBaseType = ZallaFen.DataHandler.SupportedDatabases.Microsoft;
			this.cmbTypes.DataField = "R.TargetId";
			this.cmbTypes.DataSource = null;
			this.cmbTypes.DisplayMember = "Description";
			this.cmbTypes.FormatString = "";
			this.cmbTypes.Location = new System.Drawing.Point(25, 4);
			this.cmbTypes.Name = "cmbTypes";
			this.cmbTypes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
			this.cmbTypes.Properties.DisplayMember = "Description";
			this.cmbTypes.Properties.ValueMember = "Nr";
			this.cmbTypes.ReadOnly = false;
			this.cmbTypes.Size = new System.Drawing.Size(182, 20);
			this.cmbTypes.TabIndex = 13;
			this.cmbTypes.TypeCode = 0;
			this.cmbTypes.UseParentFont = true;
			this.cmbTypes.ValueMember = "Nr";
			this.cmbTypes.ValuePraefix = "";
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(594, 32);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem1.Text = "Abbrechen";
			superToolTip1.Items.Add(toolTipTitleItem1);
			this.btnCancel.SuperTip = superToolTip1;
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnCheck
			// 
			this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCheck.Location = new System.Drawing.Point(548, 32);
			this.btnCheck.Name = "btnCheck";
			this.btnCheck.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem2.Text = "Übernehmen";
			superToolTip2.Items.Add(toolTipTitleItem2);
			this.btnCheck.SuperTip = superToolTip2;
			this.btnCheck.TabIndex = 8;
			this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
			// 
			// btnSearch
			// 
			this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSearch.Location = new System.Drawing.Point(500, 26);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(40, 48);
			toolTipTitleItem3.Text = "Suchen";
			superToolTip3.Items.Add(toolTipTitleItem3);
			this.btnSearch.SuperTip = superToolTip3;
			this.btnSearch.TabIndex = 7;
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// frmSelectAdress
			// 
			this.ClientSize = new System.Drawing.Size(643, 420);
			this.Controls.Add(this.pnlSelection);
			this.Controls.Add(this.pnlCommands);
			this.Controls.Add(this.sdDoubleListBox1);
			this.KeyPreview = true;
			this.Name = "frmSelectAdress";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Tag = "LoadDevExSpellChecker=False";
			this.Text = "Empfänger auswählen";
			this.Load += new System.EventHandler(this.frmSelectAdress_Load);
			this.KeyDown += new KeyEventHandler(this.frmSelectAdress_KeyDown);
			this.pnlCommands.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.progressBar1.Properties)).EndInit();
			this.pnlSelection.ResumeLayout(false);
			this.pnlSelection.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupAdresstyp.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControlCategories)).EndInit();
			this.groupControlCategories.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cmbContactTypes.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbFreeTypes.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbTypes.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region EventHandlers
		///<summary>
		/// Empfänger nach Auswahlkriterien holen
		///</summary>
		private void btnSearch_Click(object sender, System.EventArgs e)
		{
          
			// Adressen abfragen
			System.Data.IDataReader DR = null;
			// Builds and runs the recipient query from the search text, address type and
			// categories. Then it rebuilds the list's source table, adding only rows that fit the
			// mode: mail when the document type is 95, print otherwise.
			try 
			{
				// SQL-Statement generieren
				string sSql;
                //Systemmitteilungen haben keine Ansprechpartner
                if (radioGroupAdresstyp.SelectedIndex == 3 )
                { 
                     // Employee mode (index 3) reads tblEmployees directly, without the address
                     // table or contacts.
                     sSql = "SELECT ID, Shortcut, eMailBusiness, Surname, Forename, eMailPrivat FROM tblEmployees";

                } else {
				 // The LEFT JOIN gives one row per contact, or one row with null contact columns
				 // for an address with none. The FROM clause opens two parentheses and closes one,
				 // and the category step below adds the closing one.
				 sSql  = "SELECT A.ID AS IdAdress,C.IdAuto AS IdContact, A.CompanyName1, A.CompanyName2, A.Street, A.Zip, A.City, A.Street, A.Matchcode, A.Email, A.Phone, A.IsClient, A.IsSupplier, C.Forename, C.Surname, C.eMailBusiness, C.PhoneBusiness, A.Notice FROM ((tblAdress A LEFT JOIN tblAdress_Contacts C ON A.ID=C.IdAdress)";

                }

				// Empfänger
				if (radioGroupAdresstyp.SelectedIndex != 3) 
				{
					string sClassSql="";
					
					// Simple Class
					if (!string.IsNullOrEmpty(cmbTypes.GetSqlString))
					{
						// Simple-class filter: an inner join on tblRelations rows with SourceField
						// 'class', limited by the combo's SQL condition.
						sClassSql = sClassSql + " INNER JOIN tblRelations R ON (R.SourceTable='tblAdress' AND R.SourceField='class' AND R.SourceId=A.ID AND " + cmbTypes.GetSqlString + ")";
					}
					// Free Class
					if (!string.IsNullOrEmpty(cmbFreeTypes.GetSqlString))
					{
						bool bclob = true;
						if (sClassSql.Length > 3) 
						{
							// The joins are nested in parentheses. With both filters the text is
							// "((A LEFT JOIN C ON ..) INNER JOIN R ON (..)) INNER JOIN R1 ON
							// (..)". With only the free class, the ")" goes after the R1 join, and
							// with neither filter the else branch adds it alone.
							sClassSql = sClassSql + ")";
							bclob = false;
						}
						sClassSql = sClassSql + " INNER JOIN tblRelations R1 ON (R1.SourceTable='tblAdress' AND R1.SourceField='freeclass' AND R1.SourceId=A.ID AND " + cmbFreeTypes.GetSqlString + ")";
						if (bclob)
						{
							sClassSql = sClassSql + ")";
						}
						sSql = sSql + sClassSql;
					}
					else 
					{
						sSql = sSql + sClassSql + ")";
					}
				}

				// Suchen nach
				string sWhere ="";
				// A null text becomes empty, which matches every row through '%%', and single
				// quotes are doubled so the text stays inside the SQL string literals.
				string sWhat = (txtSuchfeld.Text ?? "").Replace("'", "''");
				
				// Generic stuff
				sWhere  = " WHERE (A.Matchcode LIKE '%" + sWhat + "%'";
				// The search text is matched anywhere in matchcode, company names, street, city,
				// zip or phone, and the whole OR group is bracketed so the filters added later
				// apply to all of it.
				sWhere  = sWhere + " OR A.CompanyName1 LIKE '%" + sWhat + "%'";
				sWhere  = sWhere + " OR A.CompanyName2 LIKE '%" + sWhat + "%'";
				sWhere  = sWhere + " OR A.Street LIKE '%" + sWhat + "%'";
				sWhere  = sWhere + " OR A.City LIKE '%" + sWhat + "%'";
				sWhere  = sWhere + " OR A.Zip LIKE '%" + sWhat + "%'";
				sWhere  = sWhere + " OR A.Phone LIKE '%" + sWhat + "%')";
				
				// Spezific stuff
				switch (radioGroupAdresstyp.SelectedIndex)
				{
					case 0:
						break;
					case 1:
						// Kunden
						if (mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.Microsoft) 
						{
							// For the Microsoft database type the flag is compared with -1, for
							// the other types with 1.
							sWhere  = sWhere  + " AND A.IsClient = -1";
						}
						else 
						{
							sWhere  = sWhere  + " AND A.IsClient = 1";
						}
						break;
					case 2:
						// Lieferanten 
						
						if (mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.Microsoft) 
						{
							sWhere  = sWhere  + " AND A.IsSupplier = -1";
						}
						else 
						{
							sWhere  = sWhere  + " AND A.IsSupplier = 1";
						}
						break;
					case 3:
					
						// Employee mode replaces the address WHERE clause completely with a match
						// on the employee columns.
						sWhere = " WHERE ID LIKE '%" + sWhat + "%'";
						sWhere +=  " OR Shortcut LIKE '%" + sWhat + "%'";
						sWhere += " OR eMailBusiness LIKE '%" + sWhat + "%'";
						sWhere += " OR Surname LIKE '%" + sWhat + "%'";
						sWhere += " OR Forename LIKE '%" + sWhat + "%'";
						sWhere += " OR eMailPrivat LIKE '%" + sWhat + "%'";
				     	break;
				}
				
				// Wenn Kategorien, dann Kontaktkategorien
				if (!string.IsNullOrEmpty(cmbContactTypes.GetSqlString) && radioGroupAdresstyp.SelectedIndex != 3)
				{
					// Contact category: the row is kept only if the contact has at least one
					// 'class' relation that meets the combo's condition. Address rows without a
					// contact have a null C.IdAuto, so they drop out.
					string sContType = "((SELECT COUNT(TargetId) FROM tblRelations WHERE SourceTable='tblAdress_Contacts' AND SourceId=C.IdAuto AND SourceField='class' AND " + cmbContactTypes.GetSqlString + ")>0)";
					if (string.IsNullOrEmpty(sWhere))
					{
						sWhere = " WHERE " + sContType;
					}
					else 
					{
						sWhere = sWhere + " AND " + sContType;
					}
				}

				// Wenn Mailing,dann Mailing_Feld nicht leer
				if (mclsDocs.IdDocType.CInt() == 95 && radioGroupAdresstyp.SelectedIndex != 3) 
				{
					// In mail mode only rows with an address email or a contact business email are
					// fetched.
					sWhere = sWhere + " AND ((NOT (A.Email IS NULL)) OR (NOT (C.eMailBusiness IS NULL)))";
				}

				// SQL-Statement ausführen
				System.Data.IDbCommand cmd = mclsAppSettings.Connection.CreateCommand();
                cmd.CommandText = sSql + sWhere;
                
				// DataTable erstellen
				DataTable tab = new DataTable("Adress");
				DataColumn datacol;
		
				// DataColumn 1
				datacol = new DataColumn();
				// The four string columns are what the list and the loops read: IdAdress, the
				// display text Lettering, IdContact and IdEmployee.
				datacol.DataType = System.Type.GetType("System.String");
				datacol.ColumnName = "IdAdress";
				tab.Columns.Add(datacol);

				// DataColumn 2
				datacol = new DataColumn();
				datacol.DataType = System.Type.GetType("System.String");
				datacol.ColumnName = "Lettering";
				tab.Columns.Add(datacol);

				// DataColumn 3
				datacol = new DataColumn();
				datacol.DataType = System.Type.GetType("System.String");
				datacol.ColumnName = "IdContact";
				tab.Columns.Add(datacol);

				// DataColumn 4
				datacol = new DataColumn();
				datacol.DataType = System.Type.GetType("System.String");
				datacol.ColumnName = "IdEmployee";
				tab.Columns.Add(datacol);


				// DatenReader öffnen
				DR = cmd.ExecuteReader();
				// One list row is built per result row; the ID columns and the Lettering are set
				// in two steps, and the row is added only when a Lettering condition holds.
				while ( DR.Read() ) 
				{
					// Neue Datenzeile
					DataRow row = tab.NewRow();
				
					// Werte
					// Wenn kein Kontakt, dann Adresse und Text setzen
                    if (mclsDocs.IdDocType.CInt() == 95)
                    {
                        if (radioGroupAdresstyp.SelectedIndex != 3)
                        {
                            // Wenn beim Ansprechpartner keine Email steht, dann die Email der Adresse verwenden
                            if (DR["eMailBusiness"].ToString() == "" && DR["Email"].ToString() != "")
                            {
                                // Mail mode, no contact email but an address email: only IdAdress
                                // is set, so SendMails later mails the address.
                                row["IdAdress"] = DR["IdAdress"].ToString();

                            }
                            // Wenn im Ansprechpartner Email-Feld gefüllt ist, dann Kontaktdaten lesen

                            if (DR["eMailBusiness"].ToString() != "")
                            {
                                // A contact business email sets both IDs; the two conditions
                                // exclude each other, so each result row gets at most one entry.
                                row["IdContact"] = DR["IdContact"].ToString();
                                row["IdAdress"] = DR["IdAdress"].ToString();
                            }
                        } else {
                            // Email eines Mitarbeiters privat
                              if (DR["eMailPrivat"].ToString() != "")
                            {
                                row["IdEmployee"] = DR["ID"].ToString();
                            }

                            // Email eines Mitarbeiters geschäftlich
                            if (DR["eMailBusiness"].ToString() != "")
                            {
                                // An employee with a private email, a business email or both gets
                                // their ID; a row with neither is never added.
                                row["IdEmployee"] = DR["ID"].ToString();
                            }
                      }

                    }
                    else 
                    {
                        // Print mode: rows without a contact carry only IdAdress, and rows with
                        // one carry both IDs.
                        if (DR["IdContact"].ToString() =="")
                        {
                            row["IdAdress"] = DR["IdAdress"].ToString();
                        }
                        else 
                        {
                            row["IdContact"] = DR["IdContact"].ToString();
                            row["IdAdress"] = DR["IdAdress"].ToString();
                        }
                    }
                    
                    // Für Email muss entweder im Ansprechpartnerfeld oder im Adressfeld die Emailadresse stehen

                    if (mclsDocs.IdDocType.CInt() == 95)
                    {
                        if (radioGroupAdresstyp.SelectedIndex != 3) 
                        {
                            if (DataHandler.CString(DR["eMailBusiness"]) == "" && DataHandler.CString(DR["Email"]) != "")
                            {
                                // Address entry without a marker, for example "Acme, 12345 Town";
                                // with a contact email it becomes "Acme, 12345 Town [mail]", and
                                // the " [" sends it to the contact branch.
                                row["Lettering"] = DataHandler.CString(DR["CompanyName1"]) + ", " + DataHandler.CString(DR["ZIP"]) + " " + DataHandler.CString(DR["City"]);
                                tab.Rows.Add(row);
                            }
                            if (DataHandler.CString(DR["eMailBusiness"]) != "")
                            {
                                row["Lettering"] = DataHandler.CString(DR["CompanyName1"]) + ", " + DataHandler.CString(DR["ZIP"]) + " " + DataHandler.CString(DR["City"]) + " [" + DataHandler.CString(DR["eMailBusiness"]) + "]";
                                tab.Rows.Add(row);
                            }
                        }
                        else
                        {
                            // Mitarbeiter Email Business
                            if (DataHandler.CString(DR["eMailBusiness"]) != "")
                            {
                                // Employee entries end in " (mail)", which SendMails reads as the
                                // employee marker; the business address is shown in preference to
                                // the private one.
                                row["Lettering"] = DataHandler.CString(DR["Forename"]) + ", " + DataHandler.CString(DR["Surname"]) + " (" + DataHandler.CString(DR["eMailBusiness"]) + ")";
                                tab.Rows.Add(row);
                            }

                            // Mitarbeiter eMail privat
                            else if (DataHandler.CString(DR["eMailPrivat"]) != "")
                            {
                                row["Lettering"] = DataHandler.CString(DR["Forename"]) + ", " + DataHandler.CString(DR["Surname"]) + " (" + DataHandler.CString(DR["eMailPrivat"]) + ")";
                                tab.Rows.Add(row);

                            }
                        }
                    }
                    else
                    {
                        if (DataHandler.CString(DR["IdContact"]) == "")
                        {
                            row["Lettering"] = DataHandler.CString(DR["CompanyName1"]) + ", " + DataHandler.CString(DR["ZIP"]) + " " + DataHandler.CString(DR["City"]);
                            tab.Rows.Add(row);
                        }
                        else
                        {
                            // Print-mode contact rows end in " [Forename Surname]", which
                            // PrintLetters reads as its contact marker.
                            row["Lettering"] = DataHandler.CString(DR["CompanyName1"]) + ", " + DataHandler.CString(DR["ZIP"]) + " " + DataHandler.CString(DR["City"]) + " [" + DataHandler.CString(DR["Forename"]) + " " + DataHandler.CString(DR["Surname"]) + "]";
                            tab.Rows.Add(row);
                        }
                    }
                }
				
				// Daten in Listbox zuordnen				
				sdDoubleListBox1.dataTable = tab;
				// The new table replaces the list's source; IdContact is the value member and
				// Lettering is the display text.
				sdDoubleListBox1.valueMember = "IdContact";
				sdDoubleListBox1.displayMember = "Lettering";
			}
			catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
            finally 
			{
				// Closes the reader even after an exception.
				if (DR != null) DR.Close();	
			}
		}

		// Form laden
		private void frmSelectAdress_Load(object sender, System.EventArgs e)
		{
			// Fills the three category combos from the constant tables, each with its own value
			// prefix and the pattern {0:0000}, which pads a value to four digits, for example 7 as
			// 0007.
			try
			{
				// Kategorien laden
				cmbTypes.DataBaseType = mclsAppSettings.mDatabaseType;
				cmbTypes.DataSource = mclsAppSettings.Constants.GetDataTable("ADRCLASS");
                cmbTypes.TypeCode = 18;
				cmbTypes.ValuePraefix = "ADRCLASS_";			// Konvertierung für Anzeigetabelle
				cmbTypes.FormatString = "{0:0000}";

				//Enhanced Classification load content
				cmbFreeTypes.DataBaseType = mclsAppSettings.mDatabaseType;
				cmbFreeTypes.DataSource = mclsAppSettings.Constants.GetDataTable("ADRFREECLASS");
                cmbFreeTypes.TypeCode = 18;
				cmbFreeTypes.ValuePraefix = "ADRFREECLASS_";			// Konvertierung für Anzeigetabelle
				cmbFreeTypes.FormatString = "{0:0000}";

                cmbContactTypes.DataBaseType = mclsAppSettings.mDatabaseType;
				cmbContactTypes.DataSource = mclsAppSettings.Constants.GetDataTable("ADRCONTACTCLASS");
                cmbContactTypes.TypeCode = 18;
				cmbContactTypes.ValuePraefix = "ADRCONTACTCLASS_";			// Konvertierung für Anzeigetabelle
				cmbContactTypes.FormatString = "{0:0000}";


				// Mitarbeiter nur beim Emailversand anbieten
				if (mclsDocs.IdDocType.CInt() != 95) 
				{
					radioGroupAdresstyp.Properties.Items.BeginUpdate();
					// For any document type other than 95 the fourth radio item, the employee
					// choice, is removed, so the employee query and its SelectedIndex 3 are only
					// reachable in mail mode.
					radioGroupAdresstyp.Properties.Items.Remove(radioGroupAdresstyp.Properties.Items[3]);
					radioGroupAdresstyp.Properties.Items.EndUpdate();
                }
            
				// changes for individual applications
				mclsAppSettings.IndivAfterOpen(this, true);
				
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}
		#endregion

		#region Events

		private void PsMailerCE_StatusChanged(object sender, string msg)
		{
			// Shows each SMTP status message in the info label.
			DisplayInfo(msg);
		}

		#endregion

		private void frmSelectAdress_KeyDown(object sender, KeyEventArgs e)
		{
			try 
			{
				// KeyPreview is set, so the form sees these keys first: Escape cancels or closes,
				// Enter starts the run, and Ctrl+F searches the list box. Any exception raised
				// here is swallowed.
				if (e.KeyCode == Keys.Escape)	//ESC
				{
					e.Handled = true;
					CancelProcess();
				}
				if (e.KeyCode == Keys.Return)	//Enter
				{
					e.Handled = true;
					StartProcess();
				}
				if (e.Control & e.KeyCode == Keys.F) 
				{
					ZallaFen.ScreenHandler.SearchList(sdDoubleListBox1,"");
					e.Handled =true;
				}				
			}
			catch
			{}
		}

		private void pnlSelection_Enter(object sender, System.EventArgs e)
		{
		// While focus is in the selection panel, Enter also triggers the search button as the
		// form's AcceptButton.
		base.AcceptButton = btnSearch;
		}

		private void pnlSelection_Leave(object sender, System.EventArgs e)
		{
		// Leaving the panel removes the accept button again.
		base.AcceptButton = null;
		}

		private void btnCheck_Click(object sender, System.EventArgs e)
		{
			// The confirm button starts the print or mail run.
			StartProcess();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// The cancel button stops a running loop after a question, or closes the form when
			// idle.
			CancelProcess();
		}
	}
}
