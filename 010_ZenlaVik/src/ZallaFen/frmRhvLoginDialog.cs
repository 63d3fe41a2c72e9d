/*
 * Shows a modal login dialog that collects a client path, a user name and a password and returns
 * them in an RhvLoginDialogResult. The form's constructor is private, so the static Show is the
 * only way to create it. Show fills in the default path and user, waits for the dialog, and copies
 * the three fields only when the dialog closes with OK. The browse button lets the user pick a
 * file and keeps only that file's folder as the path.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace ZallaFen
{
	//========================================================================================================
	// Klasse für RHV-Login Results
	//========================================================================================================
	public class RhvLoginDialogResult
	{
		/// <summary>
		/// True only when the dialog closed with OK; otherwise Path, User and Password stay null.
		/// </summary>
		public bool OK;
		public string Path;
		public string User;
		public string Password;
	}

	//========================================================================================================
	// Klasse für RHV-Login Dialog-Form
	//========================================================================================================
	public class frmRhvLoginDialog : DevExpress.XtraEditors.XtraForm
	{
		protected DevExpress.XtraEditors.SimpleButton buttonOK;
		protected DevExpress.XtraEditors.SimpleButton buttonCancel;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.SimpleButton btnSearchPath;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Label lblUser;
		private System.Windows.Forms.TextBox txtUser;
		private System.Windows.Forms.Label lblPath;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Protected like the two buttons, so a derived form can reach the path box.
		/// </summary>
		protected System.Windows.Forms.TextBox txtPath;

		//====================================================================================================
		// Konstruktor
		//====================================================================================================
		private frmRhvLoginDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		//====================================================================================================
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
			this.buttonOK = new DevExpress.XtraEditors.SimpleButton();
			this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
			this.txtPath = new System.Windows.Forms.TextBox();
			this.btnSearchPath = new DevExpress.XtraEditors.SimpleButton();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.lblUser = new System.Windows.Forms.Label();
			this.txtUser = new System.Windows.Forms.TextBox();
			this.lblPath = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(7, 2);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem2.Text = "Übernehmen";
			superToolTip2.Items.Add(toolTipTitleItem2);
			this.buttonOK.SuperTip = superToolTip2;
			this.buttonOK.TabIndex = 998;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.CausesValidation = false;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(53, 2);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem1.Text = "Abbrechen";
			superToolTip1.Items.Add(toolTipTitleItem1);
			this.buttonCancel.SuperTip = superToolTip1;
			this.buttonCancel.TabIndex = 999;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// txtPath
			// 
			this.txtPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtPath.Location = new System.Drawing.Point(8, 67);
			this.txtPath.Name = "txtPath";
			this.txtPath.Size = new System.Drawing.Size(271, 22);
			this.txtPath.TabIndex = 0;
			// 
			// btnSearchPath
			// 
			this.btnSearchPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSearchPath.Location = new System.Drawing.Point(281, 67);
			this.btnSearchPath.Name = "btnSearchPath";
			this.btnSearchPath.Size = new System.Drawing.Size(20, 22);
			toolTipTitleItem3.Text = "Mandant suchen";
			superToolTip3.Items.Add(toolTipTitleItem3);
			this.btnSearchPath.SuperTip = superToolTip3;
			this.btnSearchPath.TabIndex = 4;
			this.btnSearchPath.Text = "...";
			this.btnSearchPath.Click += new System.EventHandler(this.btnSearchPath_Click);
			// 
			// lblUser
			// 
			this.lblUser.Location = new System.Drawing.Point(8, 89);
			this.lblUser.Name = "lblUser";
			this.lblUser.Size = new System.Drawing.Size(128, 17);
			this.lblUser.TabIndex = 5;
			this.lblUser.Text = "Benutzer :";
			// 
			// txtUser
			// 
			this.txtUser.Location = new System.Drawing.Point(8, 106);
			this.txtUser.Name = "txtUser";
			this.txtUser.Size = new System.Drawing.Size(88, 22);
			this.txtUser.TabIndex = 2;
			// 
			// lblPath
			// 
			this.lblPath.Location = new System.Drawing.Point(8, 48);
			this.lblPath.Name = "lblPath";
			this.lblPath.Size = new System.Drawing.Size(144, 17);
			this.lblPath.TabIndex = 7;
			this.lblPath.Text = "Mandantenpfad :";
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(124, 106);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.Size = new System.Drawing.Size(88, 22);
			this.txtPassword.TabIndex = 4;
			this.txtPassword.PasswordChar = '*';
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(124, 89);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(128, 17);
			this.label1.TabIndex = 8;
			this.label1.Text = "Kennwort :";
			// 
			// frmRhvLoginDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(307, 131);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblPath);
			this.Controls.Add(this.txtUser);
			this.Controls.Add(this.lblUser);
			this.Controls.Add(this.btnSearchPath);
			this.Controls.Add(this.txtPath);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmRhvLoginDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "rhvFibu3 - Login";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		//====================================================================================================
		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
			// Draws the form border with the ZallaFen painter and the global default font name.
			return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
		}
		//====================================================================================================
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// components may be null, as InitializeComponent never assigns it.
				if (components != null) components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
		//====================================================================================================
		// Die Login-Maske anzeigen
		//====================================================================================================
		public static RhvLoginDialogResult Show(string defaultPath, string defaultUser)
		{
			DialogResult Result;

			// using disposes the form only after its text boxes have been read into the result.
			using (frmRhvLoginDialog LoginDialog = new frmRhvLoginDialog())
			{
				// Initwerte mitgeben :
				LoginDialog.txtPath.Text = defaultPath;
				LoginDialog.txtUser.Text = defaultUser;

				// Dialog starten :
				Result = LoginDialog.ShowDialog();

				// Resultat ermitteln :
				RhvLoginDialogResult LoginResult = new RhvLoginDialogResult();
				// Cancel, Esc or closing the window gives a result other than OK, which returns
				// the empty result with OK false.
				if (Result == System.Windows.Forms.DialogResult.OK)
				{
					LoginResult.Path = LoginDialog.txtPath.Text;
					LoginResult.User = LoginDialog.txtUser.Text;
					// The password is handed back as plain text in the result.
					LoginResult.Password = LoginDialog.txtPassword.Text;
					LoginResult.OK = true;
				}

				// Dialog beenden und Resultat zurück liefern :
				return LoginResult;
			}
		}

		///////////////////////////////////////////////////////////////////////////////////////////////////
		// Button-Events                                                                                 //
		///////////////////////////////////////////////////////////////////////////////////////////////////
		//====================================================================================================
		// Btn-Cancel
		//====================================================================================================
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// The button's DialogResult, set in InitializeComponent, decides what Show reads;
			// Close does not change it.
			Close();
		}
		//====================================================================================================
		// Btn-OK
		//====================================================================================================
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// As with Cancel, the OK result comes from the button's DialogResult, and Close only
			// ends the dialog.
			Close();
		}
		//====================================================================================================
		// Btn-Pfad suchen
		//====================================================================================================
		private void btnSearchPath_Click(object sender, System.EventArgs e)
		{
			// Errors from the file dialog or from reading the chosen path are swallowed, leaving
			// the path box unchanged.
			try
			{
				// Dialog parametrieren :
				this.openFileDialog1.Title = "Mandantendatei öffnen";
				this.openFileDialog1.Filter = "rhv Mandantendatei (*.rhv)|*.rhv|Alle Dateien (*.*)|*.*";
				this.openFileDialog1.AddExtension = false;

				// Mandantenpfad öffnen :
				if (this.openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK )
				{
					// Only the folder of the chosen file is kept, e.g. choosing D:\Data\Firm.rhv
					// sets the path to D:\Data.
					FileInfo FI = new FileInfo(openFileDialog1.FileName);
					txtPath.Text = FI.DirectoryName ;
				}
			}
			catch (Exception) {}
		}
		//====================================================================================================
	}
}
