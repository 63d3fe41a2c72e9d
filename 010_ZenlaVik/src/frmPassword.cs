/*
 * A password-change dialog for the signed-in user, driven entirely through the shared
 * mclsAppSettings object. The stored password comes from IniValues for an admin and from the
 * Employees record otherwise. The Leave handlers of the old-password and repeat fields mark
 * mismatches early through the error provider, but they never block input. btnCheck_Click then
 * runs ChangePassword, which repeats every check before writing and lets the form close only when
 * it returns true.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Skins;
using ZallaFen;
namespace ZenlaVik
{
	public class frmPassword : DevExpress.XtraEditors.XtraForm
	{
		 // Declaration Section
		 // InitializeComponent() Region will not be modified when using the Visual Editor !
		 // Never manually change these functions, otherwise modifications might be lost !
		#region Windows Designer Declaration Section
		#endregion
		AppSettings mclsAppSettings;
		private System.Windows.Forms.Panel pnlDatas;
		private System.Windows.Forms.Label lblLettering;
		private System.Windows.Forms.Label lblID;
		private DevExpress.XtraEditors.SimpleButton btnCheck;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblUserName;
		private System.Windows.Forms.Label lblUserID;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Holds one message per text box; setting an empty message clears that box's marker again.
		/// </summary>
		private System.Windows.Forms.ErrorProvider errorProviderText;
		private System.Windows.Forms.TextBox ptxtNewPassword2;
		private System.Windows.Forms.TextBox ptxtNewPassword;
		private System.Windows.Forms.TextBox ptxtOldPassword;
		private System.ComponentModel.IContainer components;
   
		 // Code for the Class Constructor
		// ***************************************************************************
		// Constructor of Form frmPassword
		// ***************************************************************************
		public frmPassword(AppSettings clsX)
		{
			// Initialize Class AppSettings
			mclsAppSettings = clsX;
			// Runs before InitializeComponent, so it cannot depend on the child controls;
			// SetupForm after it runs once they exist.
			mclsAppSettings.SetFormValues(this);

			// Instanzieren der InitializeComponent()
			InitializeComponent();
			mclsAppSettings.SetupForm(this);

		}
		private bool IsModified
		{
			// Asks ScreenHandler whether this form's fields have changed; the form keeps no dirty
			// flag of its own.
			get { return ZallaFen.ScreenHandler.IsModified(this); }
		}
		
		// ***************************************************************************
		// Damit (Laufzeit gepr.) ToolTip zugwiesen werden kann
		// ***************************************************************************
		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
			// The border painter gets the global default font name, so the title area uses the
			// same font as the rest of the application.
			return new XtraFormPainter(this, this.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
		}

		// *******************************************************
		// Change password
		// *******************************************************

		private bool ChangePassword() 
		{
			// Stays false unless a change is actually stored; a mismatch or an exception also
			// leaves it false, which keeps the dialog open.
			bool functionReturnValue = false;
			try
			{
				string strOldPassword = this.ptxtOldPassword.Text;
				string strNewPassword = this.ptxtNewPassword.Text;
				string strNewPassword2 = this.ptxtNewPassword2.Text;
				string strPassword = "";
				
				if(mclsAppSettings.UserIsAdmin)
				{
					strPassword = mclsAppSettings.IniValues.AdminPasswordDecrypted;
				}
					else
				{
					// Read loads the record for the current UserId before PasswordDecrypted is
					// taken from it.
					mclsAppSettings.Employees.Read(mclsAppSettings.UserId);
					strPassword = mclsAppSettings.Employees.PasswordDecrypted.ToString();
				}
					
				// Exact, case-sensitive comparison against the plain text of the old-password box.
				if(strPassword != ptxtOldPassword.Text)
				{
					// PASSWORTPRÜFUNG - Das alte Kennwort stimmt nicht überein !
					// Theoretisch ist dies durch den validation handler nicht mehr möglich, aber sicher ist sicher !
					mclsAppSettings.DisplayMessage("Das alte Kennwort stimmt nicht mit der Eingabe überein !");
				}
					else if(this.ptxtNewPassword.Text != this.ptxtNewPassword2.Text)
				{
					mclsAppSettings.DisplayMessage("Die Kennwörter stimmen nicht überein !");
				}
					else if(mclsAppSettings.UserIsAdmin)
				{
					// The admin password is stored as typed; IniValues alone decides how it is
					// persisted.
					mclsAppSettings.IniValues.AdminPassword = strNewPassword;
					functionReturnValue = true;
				}
					else
				{
					
					// Reloads the record and then follows Read, Edit, assign, Update in that
					// order, so the encrypted value is written to the current user's row.
					mclsAppSettings.Employees.Read(mclsAppSettings.UserId);
					mclsAppSettings.Employees.Edit();
					// Employee passwords are stored only in encrypted form, while the comparison
					// above works on the decrypted value.
					mclsAppSettings.Employees.Password = ZallaFen.DataHandler.EncryptString(strNewPassword);
					mclsAppSettings.Employees.Update();
					
					functionReturnValue = true;
				}
			}
			catch(Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
			return functionReturnValue;
		}

		// *******************************************************
		// Formularfelder rücksetzen
		// *******************************************************

		private bool CancelEdit() 
		{
			// Nothing is reset, so this always returns true.
			bool functionReturnValue = true;
			try
			{
				return functionReturnValue;
			}
			catch(Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
				return functionReturnValue;
			}
		}
		
		// *******************************************************
		// Dispose
		// *******************************************************

		protected override void Dispose(bool disposing)
		{
			// Speicherung der geänderten Fenstergröße
			mclsAppSettings.SetIniFormValues(this);
			
			// The window size is written to the ini values before this check, so it is saved for
			// both values of disposing.
			if(disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
#region InitializeComponent()
		private void InitializeComponent()
		{
			DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
			this.pnlDatas = new System.Windows.Forms.Panel();
			this.ptxtNewPassword2 = new System.Windows.Forms.TextBox();
			this.ptxtNewPassword = new System.Windows.Forms.TextBox();
			this.ptxtOldPassword = new System.Windows.Forms.TextBox();
			this.lblUserName = new System.Windows.Forms.Label();
			this.lblUserID = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
			this.lblLettering = new System.Windows.Forms.Label();
			this.lblID = new System.Windows.Forms.Label();
			this.errorProviderText = new System.Windows.Forms.ErrorProvider();
			this.pnlDatas.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProviderText)).BeginInit();
			this.SuspendLayout();
			//pnlDatas
			this.pnlDatas.BackColor = System.Drawing.Color.Transparent;
			this.pnlDatas.Controls.Add(this.ptxtNewPassword2);
			this.pnlDatas.Controls.Add(this.ptxtNewPassword);
			this.pnlDatas.Controls.Add(this.ptxtOldPassword);
			this.pnlDatas.Controls.Add(this.lblUserName);
			this.pnlDatas.Controls.Add(this.lblUserID);
			this.pnlDatas.Controls.Add(this.label2);
			this.pnlDatas.Controls.Add(this.label1);
			this.pnlDatas.Controls.Add(this.btnCancel);
			this.pnlDatas.Controls.Add(this.btnCheck);
			this.pnlDatas.Controls.Add(this.lblLettering);
			this.pnlDatas.Controls.Add(this.lblID);
			this.pnlDatas.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlDatas.Location = new System.Drawing.Point(0, 0);
			this.pnlDatas.Name = "pnlDatas";
			this.pnlDatas.Size = new System.Drawing.Size(270, 184);
			this.pnlDatas.TabIndex = 2;
			//ptxtNewPassword2
			this.ptxtNewPassword2.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.ptxtNewPassword2.Location = new System.Drawing.Point(110, 105);
			this.ptxtNewPassword2.MaxLength = 15;
			this.ptxtNewPassword2.Name = "ptxtNewPassword2";
			this.ptxtNewPassword2.PasswordChar = '*';
			this.ptxtNewPassword2.Size = new System.Drawing.Size(127, 22);
			this.ptxtNewPassword2.TabIndex = 21;
			this.ptxtNewPassword2.Leave += new System.EventHandler(this.ptxtNewPassword2_Leave);
			//ptxtNewPassword
			this.ptxtNewPassword.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.ptxtNewPassword.Location = new System.Drawing.Point(110, 78);
			this.ptxtNewPassword.MaxLength = 15;
			this.ptxtNewPassword.Name = "ptxtNewPassword";
			this.ptxtNewPassword.PasswordChar = '*';
			this.ptxtNewPassword.Size = new System.Drawing.Size(127, 22);
			this.ptxtNewPassword.TabIndex = 20;
			//ptxtOldPassword
			this.ptxtOldPassword.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.ptxtOldPassword.Location = new System.Drawing.Point(110, 52);
			this.ptxtOldPassword.MaxLength = 15;
			this.ptxtOldPassword.Name = "ptxtOldPassword";
			this.ptxtOldPassword.PasswordChar = '*';
			this.ptxtOldPassword.Size = new System.Drawing.Size(127, 22);
			this.ptxtOldPassword.TabIndex = 19;
			this.ptxtOldPassword.Leave += new System.EventHandler(this.ptxtOldPassword_Leave);
			//lblUserName
			this.lblUserName.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.lblUserName.Location = new System.Drawing.Point(162, 20);
			this.lblUserName.Name = "lblUserName";
			this.lblUserName.Size = new System.Drawing.Size(100, 14);
			this.lblUserName.TabIndex = 18;
			this.lblUserName.Text = "..";
			//lblUserID
			this.lblUserID.Location = new System.Drawing.Point(110, 20);
			this.lblUserID.Name = "lblUserID";
			this.lblUserID.Size = new System.Drawing.Size(46, 14);
			this.lblUserID.TabIndex = 17;
			this.lblUserID.Text = "..";
			//label2
			this.label2.Location = new System.Drawing.Point(6, 20);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(98, 14);
			this.label2.TabIndex = 16;
			this.label2.Text = "Benutzer:";
			//label1
			this.label1.Location = new System.Drawing.Point(6, 108);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(98, 14);
			this.label1.TabIndex = 14;
			this.label1.Text = "wiederholen";
			//btnCancel
			this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnCancel.Location = new System.Drawing.Point(222, 140);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem5.Text = "Abbrechen";
			superToolTip3.Items.Add(toolTipTitleItem5);
			this.btnCancel.SuperTip = superToolTip3;
			this.btnCancel.TabIndex = 12;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			//btnCheck
			this.btnCheck.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnCheck.Location = new System.Drawing.Point(176, 140);
			this.btnCheck.Name = "btnCheck";
			this.btnCheck.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem6.Text = "Übernehmen";
			superToolTip4.Items.Add(toolTipTitleItem6);
			this.btnCheck.SuperTip = superToolTip4;
			this.btnCheck.TabIndex = 11;
			this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
			//lblLettering
			this.lblLettering.Location = new System.Drawing.Point(6, 81);
			this.lblLettering.Name = "lblLettering";
			this.lblLettering.Size = new System.Drawing.Size(98, 14);
			this.lblLettering.TabIndex = 4;
			this.lblLettering.Text = "neues Kennwort";
			//lblID
			this.lblID.Location = new System.Drawing.Point(6, 55);
			this.lblID.Name = "lblID";
			this.lblID.Size = new System.Drawing.Size(98, 14);
			this.lblID.TabIndex = 3;
			this.lblID.Text = "altes Kennwort";
			//errorProviderText
			this.errorProviderText.ContainerControl = this;
			this.errorProviderText.DataMember = "";
			//frmPassword
			this.ClientSize = new System.Drawing.Size(270, 184);
			this.Controls.Add(this.pnlDatas);
			this.KeyPreview = true;
			this.Name = "frmPassword";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Tag = "LoadDevExSpellChecker=False";
			this.Text = "Kennwort ändern";
			this.Load += new System.EventHandler(this.frmPassword_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmPassword_HelpRequested);
			this.pnlDatas.ResumeLayout(false);
			this.pnlDatas.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProviderText)).EndInit();
			this.ResumeLayout(false);
		}
#endregion
		
		// *******************************************************
		// Form Load Event
		// *******************************************************

		private void frmPassword_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Runs a second time, now on a fully loaded form.
				mclsAppSettings.SetupForm(this);
				
				lblUserID.Text = mclsAppSettings.UserId;
				lblUserName.Text = mclsAppSettings.UserFullName;
				// Passes true to IndivAfterOpen after the user labels are filled.
				mclsAppSettings.IndivAfterOpen(this, true);
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
		
		// *******************************************************
		// Validating
		// *******************************************************

		private void ptxtNewPassword2_Leave(System.Object sender, System.EventArgs e) 
		{
			try
			{
				// Only leaving the repeat field runs this check; changing the first new-password
				// box afterwards does not refresh the marker, which is one reason ChangePassword
				// checks again.
				if (this.ptxtNewPassword.Text != this.ptxtNewPassword2.Text)
				{
					this.errorProviderText.SetError(this.ptxtNewPassword2, "Die Kennwörter stimmen nicht überein !");
					// Leaves the error set so the red marker stays until the fields match.
					return;
				}
					else
				{
					this.errorProviderText.SetError(this.ptxtNewPassword2, "");
				}
			}
			catch(Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
		
		// *******************************************************
		// Validating
		// *******************************************************

		private void ptxtOldPassword_Leave(System.Object sender, System.EventArgs e) 
		{
			try
			{
				string strPassword = "";

				if(mclsAppSettings.UserIsAdmin)
				{
					strPassword = mclsAppSettings.IniValues.AdminPasswordDecrypted;
				}
				else
				{
					// Uses the same lookup as ChangePassword, so both checks compare against the
					// same stored password.
					mclsAppSettings.Employees.Read(mclsAppSettings.UserId);
					strPassword = mclsAppSettings.Employees.PasswordDecrypted.ToString();
				}
				
				if (strPassword != this.ptxtOldPassword.Text)
				{
					// Only marks the field and does not move focus back or stop the user from
					// continuing.
					this.errorProviderText.SetError(this.ptxtOldPassword, "Das bestehende Kennwort stimmt nicht mit der Eingabe überein !");
					return;
				}
					else
				{
					this.errorProviderText.SetError(this.ptxtOldPassword, "");
				}
			}
			catch(Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
		
		// *******************************************************
		// help request
		// *******************************************************

		private void frmPassword_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			// Opens the stammdaten.htm topic, and Handled keeps the event from going on to parent
			// controls.
			AppRoutines.DisplayHelp(this, "stammdaten.htm");
			hlpevent.Handled = true;
		}

		// *******************************************************
		// Formular Ok
		// *******************************************************

		private void btnCheck_Click(object sender, System.EventArgs e) 
		{
			
			// On false the dialog stays open with the typed values kept, after ChangePassword has
			// already shown its own message.
			if(ChangePassword() == true)
			{
				mclsAppSettings.DisplayMessage("Das Kennwort wurde erfolgreich geändert !");
				this.Close();
			}
		}
		// *******************************************************
		// Formular Abbrechen
		// *******************************************************

		private void btnCancel_Click(object sender, System.EventArgs e) 
		{
			// Closes without saving anything; CancelEdit is not called.
			this.Close();
		}
	}
}
