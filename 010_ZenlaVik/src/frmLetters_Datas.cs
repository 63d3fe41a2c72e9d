/*
 * Edits the header of a letter document: the recipient address and contact, the salutation,
 * subject, date and clerk, with the address ID field also serving as a search field. The
 * constructor only stores the settings, the document and an optional preset address ID. Load fills
 * the lists, shows the document and reads the preset address. The flag mbReRead records whether
 * the shown address fields still match the ID text. Typing sets the flag, and a successful read
 * clears it. OK resolves a pending address, copies the form into the document and closes; Closing
 * asks about unsaved changes unless OK already succeeded.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZallaFen;
namespace ZenlaVik
{
	public class frmLetters_Datas : DevExpress.XtraEditors.XtraForm
	{
		
		/// <summary>
		/// Shared by every method: it supplies the connection, the exception handler and the ini
		/// values, and Dispose writes the form's stored values back through it.
		/// </summary>
		private AppSettings mclsAppSettings;
		/// <summary>
		/// The document being edited; IsUpdateable decides whether the form is editable at all and
		/// whether closing asks to save.
		/// </summary>
		private ZenlaVik.Tables.DocsMerchandise mclsDocs;
		/// <summary>
		/// Address record reader on the settings' connection; after Read its fields, Contacts and
		/// Countries are copied into the form.
		/// </summary>
		private ZenlaVik.Tables.Adress mclsAdress;
		/// <summary>
		/// Preset address ID from the caller; an empty string means none, which Load tests by
		/// Length.
		/// </summary>
		private string msDefaultIdAdress = "";
		/// <summary>
		/// Becomes true only after the form values were accepted into the document; CancelEdit then
		/// skips the save prompt.
		/// </summary>
		public bool mbOkClicked;
		/// <summary>
		/// True while the ID field holds text not yet resolved into address fields. AdressClear,
		/// Load (no stored address) and TextChanged set it; only a complete AdressReadAndDisplay
		/// clears it.
		/// </summary>
		private bool mbReRead;
		
		// ----------------------------------------------------------------------------------------
		// Private Methods
		// ----------------------------------------------------------------------------------------
		
		public frmLetters_Datas(AppSettings clsX, ZenlaVik.Tables.DocsMerchandise clsDocs, string idAdress) : base()
		{
            mclsAppSettings = clsX;
            // Stored form values are applied before InitializeComponent, and the form setup after
            // it, once the controls exist.
            mclsAppSettings.SetFormValues(this);
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            mclsAppSettings.SetupForm(this);
            // No data is read here; the preset ID waits for Load, when the controls and lists are
            // ready.
            mclsDocs = clsDocs;
            mclsAdress = new ZenlaVik.Tables.Adress(mclsAppSettings.Connection);
            msDefaultIdAdress = idAdress;
        }
		
		/// <summary>
		/// Draws the form border with the shared painter and the global default font name.
		/// </summary>
		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
			return new ZallaFen.XtraFormPainter(this, LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
		}
		
		/// <summary>
		/// The form values are saved before the disposing check, so they are written whether or not
		/// disposing is true.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Form saves its Values of Styles and position in ini
			mclsAppSettings.SetIniFormValues(this);
			
			// This event happens, when a form is disposing
			if (disposing)
			{
				if (!(components == null))
				{
					components.Dispose();
				}
			}
			
			base.Dispose(disposing);
		}
		/// <summary>
		/// Performs the same steps as btnOk_Click but returns the outcome instead of closing;
		/// CancelEdit uses it for the Yes answer. Any exception from the input check, a raised
		/// address read or AcceptFromForm is shown, and false is returned.
		/// </summary>
		private bool RecordUpdate()
		{
            bool RecordUpdateRet = default;
            try
            {
                ScreenHandler.CheckInput(this);
                // A pending address search is resolved before saving, so the document never takes
                // a typed search term as its address; Raise makes a failed lookup abort the save.
                if (mbReRead)
                {
                    AdressReadAndDisplay(ExHandler.enuExHandling.Raise);
                }
                mclsDocs.AcceptFromForm(this);
                // The contact list carries the contacts' keys: the letter keeps the shown name.
                mclsDocs.AttentionTo = pcmbAttentionTo.Text;
                // Reached only when every step above succeeded, so a failed save never suppresses
                // the later prompt.
                mbOkClicked = true;
                RecordUpdateRet = true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                RecordUpdateRet = false;
            }

            return RecordUpdateRet;
        }

        /// <summary>
        /// Returns whether the form may close. bOk starts true, so an exception before an answer is
        /// given still lets the form close after the error is shown.
        /// </summary>
        private bool CancelEdit()
        {
            bool bOk = true;

            try
            {
                // The prompt appears only for editable documents that were not already accepted
                // with OK; read-only documents close without asking.
                if (!mbOkClicked && mclsDocs.IsUpdateable)
                {
                    switch (mclsAppSettings.ExHandler.DlgSaveChanges())
                    {
                        case DialogResult.Yes: // Button1 = SAVE
                            {
                                // A failed save keeps the form open; the error has already been
                                // shown by RecordUpdate.
                                if (RecordUpdate())
                                {
                                    bOk = true;
                                }
                                else
                                {
                                    bOk = false;
                                }

                                break;
                            }

                        case DialogResult.No: // Button2 = NOT SAVE
                            {
                                bOk = true;
                                break;
                            }

                        // Any result other than Yes or No keeps the form open.
                        default: // Button3 = Cancle
                            {
                                bOk = false;
                                break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

            return bOk;
        }
		
		
		private void ShowAdress()
		{
			try
			{
				// The detail window opens only for an ID that exists; unknown IDs are ignored
				// silently.
				if (mclsAdress.Read(ptxtIdAdress.Text, ExHandler.enuExHandling.Ignore))
				{
					// The dialog is modal and disposed by the using block when it returns; the ID
					// is assigned before ShowDialog, so it is present when the dialog loads.
					using (frmAdress frmX = new frmAdress(mclsAppSettings))
					{
					frmX.mbDefaultIdAdress = ptxtIdAdress.Text;
					frmX.ShowInTaskbar = false;
					frmX.ShowDialog();
					}
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
		
		/// <summary>
		/// Empties every recipient field except the ID text itself, so what the user typed stays
		/// while the address becomes pending. It is called by typing, by a failed read and by
		/// KeyPress.
		/// </summary>
		private void AdressClear()
		{
			try
			{
				ptxtCompanyName1.Text = "";
				ptxtCompanyName2.Text = "";
				ptxtStreet.Text = "";
				ptxtZip.Text = "";
				ptxtCity.Text = "";
				// The country is reset to "0" rather than empty, since it is a list selection by
				// ID.
				pcbiIdCountry.Text = "0";
				// Dropping the DataSource removes the previous address's contacts from the list.
				pcmbAttentionTo.DataSource = null;
				pcmbAttentionTo.Text = "";
				ptxtSalutation.Text = "";
				mbReRead = true;
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
		
		/// <summary>
		/// Reads the address whose ID is in the ID field and copies it into the form. It returns
		/// true only on a full success. iOnEx only controls how a failure is reported: Load, Leave
		/// and Enter pass Ignore for quiet attempts, while OK and the search pass Raise so their
		/// own catch shows the error.
		/// </summary>
		private bool AdressReadAndDisplay(ZallaFen.ExHandler.enuExHandling iOnEx)
		{
			try
			{
				// The read always uses Raise, whatever iOnEx is, so an unknown ID always reaches
				// the catch and clears the fields.
				mclsAdress.Read(ptxtIdAdress.Text, ExHandler.enuExHandling.Raise);
				ptxtCompanyName1.Text = mclsAdress.CompanyName1.ToString();
				ptxtCompanyName2.Text = mclsAdress.CompanyName2.ToString();
				ptxtStreet.Text = mclsAdress.Street.ToString();
				ptxtZip.Text = mclsAdress.Zip.ToString();
				ptxtCity.Text = mclsAdress.City.ToString();
				pcbiIdCountry.Text = mclsAdress.IdCountry.ToString();
				// The contact text is cleared before refilling the list so a contact from the
				// previous address does not remain.
				pcmbAttentionTo.Text = "";
				ptxtSalutation.Text = mclsAdress.Salutation.ToString();
				
				// The contact list is rebuilt from the contacts of the address just read.
				mclsAdress.Contacts.FillListControlAttention(mclsAdress.ID.ToString(), pcmbAttentionTo);
				// The first contact is preselected and its salutation overrides the address
				// salutation set just above.
				if (pcmbAttentionTo.Properties.Items.Count > 0)
				{
					pcmbAttentionTo.SelectedIndex = 0;
					DisplaySalutation();
				}
				
				// Edit rights depend on the new ID, so they are evaluated again after every read.
				AdressSetEditMode();
				// A non-empty message attached to the address record is shown to the user.
				if (!String.IsNullOrEmpty(mclsAdress.DisplayMessage.ToString()))
				{
					mclsAppSettings.DisplayMessage(mclsAdress.DisplayMessage.ToString());
				}
				
				// Cleared only after a complete successful read; every other path leaves the
				// address pending.
				mbReRead = false;
				return true;
			}
			catch (Exception ex)
			{
				// On any read failure the fields are emptied and mbReRead set again, so a
				// half-filled address is never accepted; iOnEx decides whether the caller sees the
				// exception.
				AdressClear();
				mclsAppSettings.ExHandler.HandleException(ex, iOnEx);
			}
			return false;
		}
		
		/// <summary>
		/// Only the six address fields are switched; contact and salutation stay editable. Example:
		/// on an editable document, a regular address gives bX false and the fields lock, while a
		/// miscellaneous address unlocks them. Read-only documents are skipped because Load already
		/// locked the whole form.
		/// </summary>
		private void AdressSetEditMode()
		{
			// only activate edit, if record is modifyable and if it is a miscellaneous adress
			if (mclsDocs.IsUpdateable)
			{
				bool bX = mclsAdress.IsMiscellaneousAdress(ptxtIdAdress.Text);
				ScreenHandler.SetEditMode(ptxtCompanyName1, bX);
				ScreenHandler.SetEditMode(ptxtCompanyName2, bX);
				ScreenHandler.SetEditMode(ptxtStreet, bX);
				ScreenHandler.SetEditMode(ptxtZip, bX);
				ScreenHandler.SetEditMode(ptxtCity, bX);
				ScreenHandler.SetEditMode(pcbiIdCountry, bX);
			}
		}
		
		/// <summary>
		/// Replaces the salutation with that of the selected contact. A contact key that cannot be
		/// read leaves the salutation unchanged, because the read uses Ignore and its false result
		/// is only tested.
		/// </summary>
		private void DisplaySalutation()
		{
			try
			{
				if (!mclsDocs.IsUpdateable)
				{
					return;
				}

                // Nothing is selected after the list was emptied or refilled with no entries.
                if (pcmbAttentionTo.SelectedIndex < 0)
                {
                    return;
                }

                // The selected value is the contact's key, not its shown name.
                string sX = DataHandler.CString(pcmbAttentionTo.SelectedValue);
				if (mclsAdress.Contacts.Read(sX, ExHandler.enuExHandling.Ignore))
				{
					ptxtSalutation.Text = mclsAdress.Contacts.Salutation.CString();
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
		
		// ----------------------------------------------------------------------------------------
		// Events
		// ----------------------------------------------------------------------------------------
		
		private void btnOk_Click(object sender, EventArgs e)
		{
			// This repeats the steps of RecordUpdate; a change to one must be made to the other.
			// Close is reached only after success, so any failure leaves the form open with the
			// error shown.
			try
			{
				ScreenHandler.CheckInput(this);
				if (mbReRead)
				{
					AdressReadAndDisplay(ExHandler.enuExHandling.Raise);
				}
				mclsDocs.AcceptFromForm(this);
				mclsDocs.AttentionTo = pcmbAttentionTo.Text;
				// Set before Close so the Closing handler sees the save as done and does not ask
				// about unsaved changes again.
				mbOkClicked = true;
				Close();
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
		
		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Close raises Closing, so on an editable document that was not accepted, Cancel still
			// shows the save prompt.
			Close();
		}
		
		/// <summary>
		/// The order matters: the lists are filled before DisplayAtForm so stored values can select
		/// their items. The preset address is read after DisplayAtForm so it replaces the stored
		/// recipient. Edit rights are set last.
		/// </summary>
		private void frmLetters_Datas_Load(object sender, EventArgs e)
		{
			try
			{
				mclsAdress.Countries.FillListControl(pcbiIdCountry);
				lblCompanyName1.Text = mclsAppSettings.IniValues.AdressCompanyName1;
				lblCompanyName2.Text = mclsAppSettings.IniValues.AdressCompanyName2;
				
				// A clerk choice only makes sense with several network licenses or in the demo;
				// otherwise the admin shortcut is fixed and locked.
				if (mclsAppSettings.NoOfNetworkLicenes > 1 || mclsAppSettings.IsDemoversion)
				{
					// With several network licenses or in the demo, the clerk list is filled;
					// otherwise only the admin shortcut is shown, locked.
					mclsDocs.Employees.FillListControl(pcmbClerkShortcuts, "Shortcut", mclsAppSettings.IniValues.Admin_Shortcut);
				}
				else
				{
					pcmbClerkShortcuts.Text = mclsAppSettings.IniValues.Admin_Shortcut;
					ScreenHandler.SetEditMode(pcmbClerkShortcuts, false);
				}
				
				if (mclsDocs.IsUpdateable)
				{
					// The stored address's contacts are loaded so the stored contact can be shown
					// in the list.
					if (!Convert.IsDBNull(mclsDocs.IdAdress))
					{
						mclsAdress.Contacts.FillListControlAttention(mclsDocs.IdAdress.ToString(), pcmbAttentionTo);
					}
					// With no stored address the ID field starts as a search field, and OK will
					// first resolve it.
					if (String.IsNullOrEmpty(DataHandler.CString(mclsDocs.IdAdress)))
					{
						lblIdAdress.Text = "Suchfeld";
						mbReRead = true;
					}
					toolTip1.SetToolTip(ptxtIdAdress, mclsAppSettings.ToolTipSearchWithStrgF);
					mclsDocs.SetupForm(this);
					// In the demo version the document date cannot be changed.
					if (mclsAppSettings.IsDemoversion)
					{
						ScreenHandler.SetEditMode(pdatDocDate, false);
					}
					ptxtIdAdress.Focus();
				}
				else
				{
					// A read-only document locks every control, hides OK and disables the search.
					// The Closing prompt never appears because IsUpdateable is false.
					ScreenHandler.SetEditMode(this, false);
					btnOk.Visible = false;
					btnSearchAdress.Enabled = false;
				}
				
				mclsAppSettings.TranslateSDCombiBoxColumns(this);
				mclsDocs.DisplayAtForm(this);
				// A preset address from the caller is read quietly; a failed read just leaves the
				// fields empty and pending.
				if (msDefaultIdAdress.Length > 0)
				{
					// This replaces the ID shown by DisplayAtForm.
					ptxtIdAdress.Text = msDefaultIdAdress;
					AdressReadAndDisplay(ExHandler.enuExHandling.Ignore);
				}
				// Runs even without a preset, so a stored address also gets its edit rights.
				AdressSetEditMode();
				mclsAppSettings.IndivAfterOpen(this, true);
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
		
		private void frmLetters_Datas_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			// Opens the help topic for letters and marks the request handled so it is not
			// processed further.
			AppRoutines.DisplayHelp(this, "briefe.htm");
			hlpevent.Handled = true;
		}
		
		private void btnSearchAdress_Click(object sender, EventArgs e)
		{
			try
			{
				string sX;
				using (frmAdressSearching frmX = new frmAdressSearching(mclsAppSettings, true))
				{
					// The current ID text is passed in as the starting search value.
					frmX.msSearchValue = ptxtIdAdress.Text;
					frmX.ShowDialog();
					sX = frmX.SelectedID;
					// Cancelling the search dialog returns an empty ID and leaves the current
					// entry untouched.
					if (!String.IsNullOrEmpty(sX))
					{
						ptxtIdAdress.Text = sX;
						lblIdAdress.Text = "Adresse";
						// Raise is used here, so a failed read of the chosen ID is shown by the
						// catch below.
						AdressReadAndDisplay(ExHandler.enuExHandling.Raise);
					}
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
		
		private void ptxtIdAdress_Leave(object sender, EventArgs e)
		{
			// On leaving, an unresolved non-empty entry is looked up; if that fails it is treated
			// as a search term and the search dialog opens.
			if (mbReRead && !String.IsNullOrEmpty(ptxtIdAdress.Text))
			{
				if (AdressReadAndDisplay(ExHandler.enuExHandling.Ignore))
				{
					lblIdAdress.Text = "Adresse";
					return;
				}
				// The unresolved text becomes the search value of the dialog.
				btnSearchAdress.PerformClick();
			}
		}
		
		private void pcmbAttentionTo_SelectedValueChanged(object sender, EventArgs e)
		{
			// Only reacts to user selection; the programmatic SelectedIndex change during an
			// address read calls DisplaySalutation itself.
			if (pcmbAttentionTo.Focused)
			{
				DisplaySalutation();
			}
		}
		
		private void ptxtIdAdress_TextChanged(object sender, EventArgs e)
		{
			// Only typing by the user invalidates the address; programmatic Text changes from the
			// load or the search dialog arrive without focus and keep the filled fields.
			if (ptxtIdAdress.Focused)
			{
				AdressClear();
				lblIdAdress.Text = "Suchfeld";
				AdressSetEditMode();
				mbReRead = true;
			}
		}
		
		private void ptxtIdAdress_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				// An empty field ignores Enter, but the key is still swallowed below.
				if (ptxtIdAdress.Focused && !String.IsNullOrEmpty(ptxtIdAdress.Text))
				{
					if (AdressReadAndDisplay(ExHandler.enuExHandling.Ignore))
					{
						lblIdAdress.Text = "Adresse";
					}
					else
					{
						btnSearchAdress.PerformClick();
					}
				}
				// Enter is swallowed here so the form-level KeyDown handler's Enter-as-OK is never
				// triggered from the address field.
				e.Handled = true;
				return;
			}
			// Any key other than Enter wipes the shown address and marks it for re-reading, so
			// stale recipient data never stays next to a changed search value.
			AdressClear();
		}
		
		private void frmLetters_Datas_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Closing is cancelled only when the user chooses Cancel in the save prompt, or when
			// saving from the prompt fails.
			e.Cancel = !CancelEdit();
		}
		
		private void frmLetters_Datas_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				// Ctrl+F opens the address search and Ctrl+S acts as OK; KeyPreview routes these
				// from any control.
				if (e.KeyCode == Keys.F && e.Control)
				{
					btnSearchAdress.PerformClick();
					e.Handled = true;
				}
				// Enter inside the address field runs the lookup instead (see the KeyPress
				// handler); elsewhere it acts as OK.
				if (e.KeyCode == Keys.Return && !ptxtIdAdress.Focused)
				{
					// Enter in any other control, for example the subject field, accepts the whole
					// form.
					btnOk.PerformClick();
					e.Handled = true;
				}
				// Exceptions raised in this handler are swallowed by its empty catch; the clicked
				// buttons' own handlers show their errors.
				if (e.KeyCode == Keys.S && e.Control)
				{
					btnOk.PerformClick();
					e.Handled = true;
				}
			}
			catch (Exception)
			{
			}
		}
		
		/// <summary>
		/// Opens the detail window for the address whose ID is entered, if that ID exists.
		/// </summary>
		private void btnShowAdress_Click(object sender, EventArgs e)
		{
			ShowAdress();
		}
		
		
		// ----------------------------------------------------------------
		//Component Designer generated code
		
		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip SuperToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem ToolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip SuperToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem ToolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip SuperToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem ToolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip SuperToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem ToolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.fraRecipient = new System.Windows.Forms.GroupBox();
            this.btnShowAdress = new DevExpress.XtraEditors.SimpleButton();
            this.pcmbAttentionTo = new ZallaFen.Controls.IO.SDComboBox();
            this.ptxtSalutation = new ZallaFen.Controls.IO.SDTextBox();
            this.lblSalutation = new System.Windows.Forms.Label();
            this.btnSearchAdress = new DevExpress.XtraEditors.SimpleButton();
            this.ptxtCity = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtZip = new ZallaFen.Controls.IO.SDTextBox();
            this.pcbiIdCountry = new ZallaFen.Controls.IO.SDCombiBox();
            this.lblAttentionTo = new System.Windows.Forms.Label();
            this.ptxtStreet = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtCompanyName2 = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtCompanyName1 = new ZallaFen.Controls.IO.SDTextBox();
            this.lblCompanyName2 = new System.Windows.Forms.Label();
            this.lblCompanyName1 = new System.Windows.Forms.Label();
            this.ptxtIdAdress = new ZallaFen.Controls.IO.SDTextBox();
            this.lblIdAdress = new System.Windows.Forms.Label();
            this.lblIdCountry = new System.Windows.Forms.Label();
            this.lblZipCity = new System.Windows.Forms.Label();
            this.lblStreet = new System.Windows.Forms.Label();
            this.lblDocDate = new System.Windows.Forms.Label();
            this.ptxtSubject = new ZallaFen.Controls.IO.SDTextBox();
            this.lblSubject = new System.Windows.Forms.Label();
            this.lblClerkShortcut = new System.Windows.Forms.Label();
            this.pcmbClerkShortcuts = new ZallaFen.Controls.IO.SDComboBox();
            this.toolTip1 = new DevExpress.Utils.ToolTipController(this.components);
            this.pdatDocDate = new ZallaFen.Controls.SDDateTimePicker();
            this.fraRecipient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbAttentionTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSalutation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtZip.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtStreet.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCompanyName2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCompanyName1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSubject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbClerkShortcuts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdatDocDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdatDocDate.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(512, 205);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(40, 40);
            ToolTipTitleItem7.Text = "Übernehmen";
            SuperToolTip7.Items.Add(ToolTipTitleItem7);
            this.btnOk.SuperTip = SuperToolTip7;
            this.btnOk.TabIndex = 7;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(558, 205);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            ToolTipTitleItem8.Text = "Abbrechen";
            SuperToolTip8.Items.Add(ToolTipTitleItem8);
            this.btnCancel.SuperTip = SuperToolTip8;
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // fraRecipient
            // 
            this.fraRecipient.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fraRecipient.Controls.Add(this.btnShowAdress);
            this.fraRecipient.Controls.Add(this.pcmbAttentionTo);
            this.fraRecipient.Controls.Add(this.ptxtSalutation);
            this.fraRecipient.Controls.Add(this.lblSalutation);
            this.fraRecipient.Controls.Add(this.btnSearchAdress);
            this.fraRecipient.Controls.Add(this.ptxtCity);
            this.fraRecipient.Controls.Add(this.ptxtZip);
            this.fraRecipient.Controls.Add(this.pcbiIdCountry);
            this.fraRecipient.Controls.Add(this.lblAttentionTo);
            this.fraRecipient.Controls.Add(this.ptxtStreet);
            this.fraRecipient.Controls.Add(this.ptxtCompanyName2);
            this.fraRecipient.Controls.Add(this.ptxtCompanyName1);
            this.fraRecipient.Controls.Add(this.lblCompanyName2);
            this.fraRecipient.Controls.Add(this.lblCompanyName1);
            this.fraRecipient.Controls.Add(this.ptxtIdAdress);
            this.fraRecipient.Controls.Add(this.lblIdAdress);
            this.fraRecipient.Controls.Add(this.lblIdCountry);
            this.fraRecipient.Controls.Add(this.lblZipCity);
            this.fraRecipient.Controls.Add(this.lblStreet);
            this.fraRecipient.ForeColor = System.Drawing.Color.Black;
            this.fraRecipient.Location = new System.Drawing.Point(0, 3);
            this.fraRecipient.Name = "fraRecipient";
            this.fraRecipient.Size = new System.Drawing.Size(601, 153);
            this.fraRecipient.TabIndex = 0;
            this.fraRecipient.TabStop = false;
            this.fraRecipient.Text = "Empfänger";
            // 
            // btnShowAdress
            // 
            this.btnShowAdress.Location = new System.Drawing.Point(220, 19);
            this.btnShowAdress.Name = "btnShowAdress";
            this.btnShowAdress.Size = new System.Drawing.Size(20, 20);
            ToolTipTitleItem9.Text = "Adresse anzeigen";
            SuperToolTip9.Items.Add(ToolTipTitleItem9);
            this.btnShowAdress.SuperTip = SuperToolTip9;
            this.btnShowAdress.TabIndex = 2;
            this.btnShowAdress.TabStop = false;
            this.btnShowAdress.Click += new System.EventHandler(this.btnShowAdress_Click);
            // 
            // pcmbAttentionTo
            // 
            this.pcmbAttentionTo.DataField = "AttentionTo";
            this.pcmbAttentionTo.DataSource = null;
            this.pcmbAttentionTo.DisplayMember = "";
            this.pcmbAttentionTo.EditValueAsSelected = true;
            this.pcmbAttentionTo.Location = new System.Drawing.Point(79, 95);
            this.pcmbAttentionTo.MaxLength = 60;
            this.pcmbAttentionTo.Name = "pcmbAttentionTo";
            this.pcmbAttentionTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbAttentionTo.Properties.MaxLength = 60;
            this.pcmbAttentionTo.ReadOnly = false;
            this.pcmbAttentionTo.Size = new System.Drawing.Size(203, 20);
            this.pcmbAttentionTo.TabIndex = 10;
            this.pcmbAttentionTo.TypeCode = 0;
            this.pcmbAttentionTo.UseParentFont = true;
            this.pcmbAttentionTo.ValueMember = "";
            this.pcmbAttentionTo.SelectedValueChanged += new System.EventHandler(this.pcmbAttentionTo_SelectedValueChanged);
            // 
            // ptxtSalutation
            // 
            this.ptxtSalutation.DataField = "Salutation";
            this.ptxtSalutation.Location = new System.Drawing.Point(79, 121);
            this.ptxtSalutation.MaxLength = 80;
            this.ptxtSalutation.Name = "ptxtSalutation";
            this.ptxtSalutation.Properties.MaxLength = 80;
            this.ptxtSalutation.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtSalutation.Size = new System.Drawing.Size(203, 20);
            this.ptxtSalutation.TabIndex = 15;
            this.ptxtSalutation.TypeCode = 0;
            this.ptxtSalutation.UseParentFont = true;
            // 
            // lblSalutation
            // 
            this.lblSalutation.Location = new System.Drawing.Point(8, 124);
            this.lblSalutation.Name = "lblSalutation";
            this.lblSalutation.Size = new System.Drawing.Size(104, 17);
            this.lblSalutation.TabIndex = 16;
            this.lblSalutation.Text = "Anrede";
            // 
            // btnSearchAdress
            // 
            this.btnSearchAdress.Location = new System.Drawing.Point(196, 19);
            this.btnSearchAdress.Name = "btnSearchAdress";
            this.btnSearchAdress.Size = new System.Drawing.Size(20, 20);
            ToolTipTitleItem10.Text = "Adresse suchen";
            SuperToolTip10.Items.Add(ToolTipTitleItem10);
            this.btnSearchAdress.SuperTip = SuperToolTip10;
            this.btnSearchAdress.TabIndex = 1;
            this.btnSearchAdress.TabStop = false;
            this.btnSearchAdress.Text = "...";
            this.btnSearchAdress.Click += new System.EventHandler(this.btnSearchAdress_Click);
            // 
            // ptxtCity
            // 
            this.ptxtCity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtCity.DataField = "City";
            this.ptxtCity.Location = new System.Drawing.Point(410, 96);
            this.ptxtCity.MaxLength = 40;
            this.ptxtCity.Name = "ptxtCity";
            this.ptxtCity.Properties.MaxLength = 40;
            this.ptxtCity.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtCity.Size = new System.Drawing.Size(182, 20);
            this.ptxtCity.TabIndex = 13;
            this.ptxtCity.TypeCode = 0;
            this.ptxtCity.UseParentFont = true;
            // 
            // ptxtZip
            // 
            this.ptxtZip.DataField = "Zip";
            this.ptxtZip.Location = new System.Drawing.Point(355, 96);
            this.ptxtZip.MaxLength = 15;
            this.ptxtZip.Name = "ptxtZip";
            this.ptxtZip.Properties.MaxLength = 15;
            this.ptxtZip.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtZip.Size = new System.Drawing.Size(53, 20);
            this.ptxtZip.TabIndex = 12;
            this.ptxtZip.TypeCode = 0;
            this.ptxtZip.UseParentFont = true;
            // 
            // pcbiIdCountry
            // 
            this.pcbiIdCountry.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pcbiIdCountry.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pcbiIdCountry.Appearance.Options.UseBackColor = true;
            this.pcbiIdCountry.DataField = "IdCountry";
            this.pcbiIdCountry.DataSource = null;
            this.pcbiIdCountry.DisplayMember = "";
            this.pcbiIdCountry.Location = new System.Drawing.Point(354, 120);
            this.pcbiIdCountry.Margin = new System.Windows.Forms.Padding(1);
            this.pcbiIdCountry.Modified = false;
            this.pcbiIdCountry.Name = "pcbiIdCountry";
            this.pcbiIdCountry.ReadOnly = false;
            this.pcbiIdCountry.Size = new System.Drawing.Size(239, 24);
            this.pcbiIdCountry.SizeCombo = ((ushort)(80));
            this.pcbiIdCountry.TabIndex = 17;
            this.pcbiIdCountry.UseParentFont = true;
            this.pcbiIdCountry.ValueMember = "";
            // 
            // lblAttentionTo
            // 
            this.lblAttentionTo.Location = new System.Drawing.Point(8, 98);
            this.lblAttentionTo.Name = "lblAttentionTo";
            this.lblAttentionTo.Size = new System.Drawing.Size(104, 18);
            this.lblAttentionTo.TabIndex = 11;
            this.lblAttentionTo.Text = "z.Hd.";
            // 
            // ptxtStreet
            // 
            this.ptxtStreet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtStreet.DataField = "Street";
            this.ptxtStreet.Location = new System.Drawing.Point(355, 70);
            this.ptxtStreet.MaxLength = 40;
            this.ptxtStreet.Name = "ptxtStreet";
            this.ptxtStreet.Properties.MaxLength = 40;
            this.ptxtStreet.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtStreet.Size = new System.Drawing.Size(237, 20);
            this.ptxtStreet.TabIndex = 8;
            this.ptxtStreet.TypeCode = 0;
            this.ptxtStreet.UseParentFont = true;
            // 
            // ptxtCompanyName2
            // 
            this.ptxtCompanyName2.DataField = "CompanyName2";
            this.ptxtCompanyName2.Location = new System.Drawing.Point(79, 70);
            this.ptxtCompanyName2.MaxLength = 40;
            this.ptxtCompanyName2.Name = "ptxtCompanyName2";
            this.ptxtCompanyName2.Properties.MaxLength = 40;
            this.ptxtCompanyName2.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtCompanyName2.Size = new System.Drawing.Size(203, 20);
            this.ptxtCompanyName2.TabIndex = 6;
            this.ptxtCompanyName2.TypeCode = 0;
            this.ptxtCompanyName2.UseParentFont = true;
            // 
            // ptxtCompanyName1
            // 
            this.ptxtCompanyName1.DataField = "CompanyName1";
            this.ptxtCompanyName1.Location = new System.Drawing.Point(79, 45);
            this.ptxtCompanyName1.MaxLength = 40;
            this.ptxtCompanyName1.Name = "ptxtCompanyName1";
            this.ptxtCompanyName1.Properties.MaxLength = 40;
            this.ptxtCompanyName1.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtCompanyName1.Size = new System.Drawing.Size(203, 20);
            this.ptxtCompanyName1.TabIndex = 5;
            this.ptxtCompanyName1.TypeCode = 0;
            this.ptxtCompanyName1.UseParentFont = true;
            // 
            // lblCompanyName2
            // 
            this.lblCompanyName2.Location = new System.Drawing.Point(8, 73);
            this.lblCompanyName2.Name = "lblCompanyName2";
            this.lblCompanyName2.Size = new System.Drawing.Size(104, 17);
            this.lblCompanyName2.TabIndex = 7;
            this.lblCompanyName2.Text = "Name 2";
            // 
            // lblCompanyName1
            // 
            this.lblCompanyName1.Location = new System.Drawing.Point(8, 45);
            this.lblCompanyName1.Name = "lblCompanyName1";
            this.lblCompanyName1.Size = new System.Drawing.Size(104, 17);
            this.lblCompanyName1.TabIndex = 4;
            this.lblCompanyName1.Text = "Name 1";
            // 
            // ptxtIdAdress
            // 
            this.ptxtIdAdress.DataField = "IdAdress";
            this.ptxtIdAdress.Location = new System.Drawing.Point(79, 20);
            this.ptxtIdAdress.MaxLength = 0;
            this.ptxtIdAdress.Name = "ptxtIdAdress";
            this.ptxtIdAdress.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtIdAdress.Size = new System.Drawing.Size(112, 20);
            this.ptxtIdAdress.TabIndex = 3;
            this.ptxtIdAdress.TypeCode = 0;
            this.ptxtIdAdress.UseParentFont = true;
            this.ptxtIdAdress.TextChanged += new System.EventHandler(this.ptxtIdAdress_TextChanged);
            this.ptxtIdAdress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ptxtIdAdress_KeyPress);
            this.ptxtIdAdress.Leave += new System.EventHandler(this.ptxtIdAdress_Leave);
            // 
            // lblIdAdress
            // 
            this.lblIdAdress.Location = new System.Drawing.Point(8, 20);
            this.lblIdAdress.Name = "lblIdAdress";
            this.lblIdAdress.Size = new System.Drawing.Size(104, 17);
            this.lblIdAdress.TabIndex = 0;
            this.lblIdAdress.Text = "Adresse";
            // 
            // lblIdCountry
            // 
            this.lblIdCountry.Location = new System.Drawing.Point(298, 125);
            this.lblIdCountry.Name = "lblIdCountry";
            this.lblIdCountry.Size = new System.Drawing.Size(59, 17);
            this.lblIdCountry.TabIndex = 18;
            this.lblIdCountry.Text = "Land";
            // 
            // lblZipCity
            // 
            this.lblZipCity.Location = new System.Drawing.Point(298, 100);
            this.lblZipCity.Name = "lblZipCity";
            this.lblZipCity.Size = new System.Drawing.Size(59, 17);
            this.lblZipCity.TabIndex = 14;
            this.lblZipCity.Text = "Plz/Ort";
            // 
            // lblStreet
            // 
            this.lblStreet.Location = new System.Drawing.Point(298, 73);
            this.lblStreet.Name = "lblStreet";
            this.lblStreet.Size = new System.Drawing.Size(59, 17);
            this.lblStreet.TabIndex = 9;
            this.lblStreet.Text = "Strasse";
            // 
            // lblDocDate
            // 
            this.lblDocDate.Location = new System.Drawing.Point(8, 188);
            this.lblDocDate.Name = "lblDocDate";
            this.lblDocDate.Size = new System.Drawing.Size(65, 18);
            this.lblDocDate.TabIndex = 6;
            this.lblDocDate.Text = "Datum";
            // 
            // ptxtSubject
            // 
            this.ptxtSubject.DataField = "Subject";
            this.ptxtSubject.Location = new System.Drawing.Point(79, 162);
            this.ptxtSubject.MaxLength = 0;
            this.ptxtSubject.Name = "ptxtSubject";
            this.ptxtSubject.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtSubject.Size = new System.Drawing.Size(203, 20);
            this.ptxtSubject.TabIndex = 2;
            this.ptxtSubject.TypeCode = 0;
            this.ptxtSubject.UseParentFont = true;
            // 
            // lblSubject
            // 
            this.lblSubject.Location = new System.Drawing.Point(8, 165);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(65, 17);
            this.lblSubject.TabIndex = 1;
            this.lblSubject.Text = "Betreff ";
            // 
            // lblClerkShortcut
            // 
            this.lblClerkShortcut.Location = new System.Drawing.Point(298, 165);
            this.lblClerkShortcut.Name = "lblClerkShortcut";
            this.lblClerkShortcut.Size = new System.Drawing.Size(134, 18);
            this.lblClerkShortcut.TabIndex = 4;
            this.lblClerkShortcut.Text = "Unser Zeichen";
            // 
            // pcmbClerkShortcuts
            // 
            this.pcmbClerkShortcuts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pcmbClerkShortcuts.DataField = "IdClerk";
            this.pcmbClerkShortcuts.DataSource = null;
            this.pcmbClerkShortcuts.DisplayMember = "Employee";
            this.pcmbClerkShortcuts.EditValueAsSelected = false;
            this.pcmbClerkShortcuts.Location = new System.Drawing.Point(438, 162);
            this.pcmbClerkShortcuts.MaxLength = 0;
            this.pcmbClerkShortcuts.Name = "pcmbClerkShortcuts";
            this.pcmbClerkShortcuts.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbClerkShortcuts.ReadOnly = false;
            this.pcmbClerkShortcuts.Size = new System.Drawing.Size(154, 20);
            this.pcmbClerkShortcuts.TabIndex = 3;
            this.pcmbClerkShortcuts.TypeCode = 0;
            this.pcmbClerkShortcuts.UseParentFont = true;
            this.pcmbClerkShortcuts.ValueMember = "";
            // 
            // pdatDocDate
            // 
            this.pdatDocDate.DataField = "DocDate";
            this.pdatDocDate.EditValue = new System.DateTime(2017, 2, 10, 0, 0, 0, 0);
            this.pdatDocDate.Location = new System.Drawing.Point(79, 185);
            this.pdatDocDate.Modified = true;
            this.pdatDocDate.Name = "pdatDocDate";
            this.pdatDocDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pdatDocDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.pdatDocDate.ReadOnly = false;
            this.pdatDocDate.Size = new System.Drawing.Size(85, 20);
            this.pdatDocDate.TabIndex = 5;
            this.pdatDocDate.UseParentFont = true;
            // 
            // frmLetters_Datas
            // 
            this.ClientSize = new System.Drawing.Size(604, 251);
            this.Controls.Add(this.pdatDocDate);
            this.Controls.Add(this.pcmbClerkShortcuts);
            this.Controls.Add(this.ptxtSubject);
            this.Controls.Add(this.lblDocDate);
            this.Controls.Add(this.lblSubject);
            this.Controls.Add(this.fraRecipient);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblClerkShortcut);
            this.KeyPreview = true;
            this.Name = "frmLetters_Datas";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Kopfdaten";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmLetters_Datas_Closing);
            this.Load += new System.EventHandler(this.frmLetters_Datas_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmLetters_Datas_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmLetters_Datas_KeyDown);
            this.fraRecipient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcmbAttentionTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSalutation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtZip.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtStreet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCompanyName2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCompanyName1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSubject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbClerkShortcuts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdatDocDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdatDocDate.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.GroupBox fraRecipient;
        /// <summary>
        /// Contact list: SelectedValue is the contact key used for the salutation, and Text is
        /// stored as the letter's AttentionTo.
        /// </summary>
        private ZallaFen.Controls.IO.SDComboBox pcmbAttentionTo;
        private ZallaFen.Controls.IO.SDTextBox ptxtSalutation;
        private System.Windows.Forms.Label lblSalutation;
        private DevExpress.XtraEditors.SimpleButton btnSearchAdress;
        private System.Windows.Forms.Label lblIdCountry;
        private ZallaFen.Controls.IO.SDTextBox ptxtCity;
        private ZallaFen.Controls.IO.SDTextBox ptxtZip;
        private System.Windows.Forms.Label lblZipCity;
        /// <summary>
        /// Country list, filled in Load; clearing the address sets it to "0".
        /// </summary>
        private ZallaFen.Controls.IO.SDCombiBox pcbiIdCountry;
        private System.Windows.Forms.Label lblAttentionTo;
        private ZallaFen.Controls.IO.SDTextBox ptxtStreet;
        private System.Windows.Forms.Label lblStreet;
        private ZallaFen.Controls.IO.SDTextBox ptxtCompanyName2;
        private ZallaFen.Controls.IO.SDTextBox ptxtCompanyName1;
        private System.Windows.Forms.Label lblCompanyName2;
        private System.Windows.Forms.Label lblCompanyName1;
        /// <summary>
        /// Holds an address ID or, while its label reads "Suchfeld", a search term not yet
        /// resolved.
        /// </summary>
        private ZallaFen.Controls.IO.SDTextBox ptxtIdAdress;
        private System.Windows.Forms.Label lblIdAdress;
        private System.Windows.Forms.Label lblDocDate;
        private ZallaFen.Controls.IO.SDTextBox ptxtSubject;
        private System.Windows.Forms.Label lblSubject;
        private System.Windows.Forms.Label lblClerkShortcut;
        /// <summary>
        /// Editable only with more than one network license or in the demo version.
        /// </summary>
        private ZallaFen.Controls.IO.SDComboBox pcmbClerkShortcuts;
        private DevExpress.Utils.ToolTipController toolTip1;
        private DevExpress.XtraEditors.SimpleButton btnShowAdress;
        /// <summary>
        /// Locked in the demo version.
        /// </summary>
        private ZallaFen.Controls.SDDateTimePicker pdatDocDate;
    }
}
