/*
 * Lets the user pick a GAEB file, parses it with Reader, and passes that reader to
 * frmExchangeGAEB2 as a modal dialog, along with the settings, document type, position table and
 * optional text control. The caller sets miInsertAt before showing this form; it is forwarded to
 * step 2. Afterwards the caller reads mbOkClicked, which is copied back from step 2. If step 2 is
 * not confirmed, this form stays open so another file can be chosen.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

using AlneZo;
using ZallaFen;
using ZallaFen.GAEB;
using ZallaFen.Controls.IO;
using SDImages;

namespace ZenlaVik
{
	// Step 1 of the GAEB import: choose the GAEB file, read it and hand it to step 2 (frmExchangeGAEB2).
	public class frmExchangeGAEB1 : DevExpress.XtraEditors.XtraForm
	{
		private AppSettings mclsAppSettings;
		private int miIdDocType;
		private DataTable mdtPos;
		private SDTextControl mPsTextControl;
		public bool mbOkClicked = false;
		/// <summary>
		/// Stays -1 unless the caller sets it; it is passed unchanged to step 2.
		/// </summary>
		public int miInsertAt = -1;
		private DevExpress.XtraEditors.LabelControl lblStep;
		private DevExpress.XtraEditors.LabelControl lblFile;
		private DevExpress.XtraEditors.TextEdit txtGaebFile;
		private DevExpress.XtraEditors.SimpleButton btnSearchFile;
		private DevExpress.XtraEditors.SimpleButton btnCheck;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private OpenFileDialog openFileDialog1;

		/// <summary>
		/// Used when no text control is available; step 2 then receives null for it.
		/// </summary>
		public frmExchangeGAEB1(AppSettings clsX, int idDocType, DataTable dtPos) : this(clsX, idDocType, dtPos, null)
		{
		}

		public frmExchangeGAEB1(AppSettings clsX, int idDocType, DataTable dtPos, SDTextControl txControl)
		{
			mclsAppSettings = clsX;
			mclsAppSettings.SetFormValues(this);
			InitializeComponent();
			mclsAppSettings.SetupForm(this);
			miIdDocType = idDocType;
			mdtPos = dtPos;
			mPsTextControl = txControl;
			this.Icon = GraphicsHelper.GetIconFromImage(ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, "0124", true));
		}

		private void InitializeComponent()
		{
			this.lblStep = new DevExpress.XtraEditors.LabelControl();
			this.lblFile = new DevExpress.XtraEditors.LabelControl();
			this.txtGaebFile = new DevExpress.XtraEditors.TextEdit();
			this.btnSearchFile = new DevExpress.XtraEditors.SimpleButton();
			this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.openFileDialog1 = new OpenFileDialog();
			this.SuspendLayout();
			this.lblStep.Location = new System.Drawing.Point(12, 8);
			this.lblStep.Name = "lblStep";
			this.lblStep.Text = "1. GAEB Datei auswählen";
			this.lblFile.Location = new System.Drawing.Point(12, 40);
			this.lblFile.Name = "lblFile";
			this.lblFile.Text = "Datei";
			this.txtGaebFile.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.txtGaebFile.Location = new System.Drawing.Point(60, 37);
			this.txtGaebFile.Name = "txtGaebFile";
			this.txtGaebFile.Size = new System.Drawing.Size(250, 20);
			this.txtGaebFile.TabIndex = 0;
			this.btnSearchFile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnSearchFile.Location = new System.Drawing.Point(316, 36);
			this.btnSearchFile.Name = "btnSearchFile";
			this.btnSearchFile.Size = new System.Drawing.Size(30, 22);
			this.btnSearchFile.TabIndex = 1;
			this.btnSearchFile.Text = "...";
			this.btnSearchFile.Click += new EventHandler(this.btnSearchFile_Click);
			this.btnCheck.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnCheck.Location = new System.Drawing.Point(260, 80);
			this.btnCheck.Name = "btnCheck";
			this.btnCheck.Size = new System.Drawing.Size(40, 40);
			this.btnCheck.TabIndex = 2;
			this.btnCheck.Text = "OK";
			this.btnCheck.Click += new EventHandler(this.btnCheck_Click);
			this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnCancel.Location = new System.Drawing.Point(306, 80);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(40, 40);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "X";
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			this.ClientSize = new System.Drawing.Size(356, 126);
			this.Controls.Add(this.lblStep);
			this.Controls.Add(this.lblFile);
			this.Controls.Add(this.txtGaebFile);
			this.Controls.Add(this.btnSearchFile);
			this.Controls.Add(this.btnCheck);
			this.Controls.Add(this.btnCancel);
			this.KeyPreview = true;
			this.Name = "frmExchangeGAEB1";
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "Datenimport GAEB";
			this.HelpRequested += new HelpEventHandler(this.frmExchangeGAEB1_HelpRequested);
			this.KeyDown += new KeyEventHandler(this.frmExchangeGAEB1_KeyDown);
			this.ResumeLayout(false);
		}

		protected override void Dispose(bool disposing)
		{
			// Runs before base disposal, while the form and its controls still exist.
			mclsAppSettings.SetIniFormValues(this);
			base.Dispose(disposing);
		}

		private void btnSearchFile_Click(object sender, EventArgs e)
		{
			try
			{
				openFileDialog1.Title = "GAEB Datei öffnen";
				// The trailing wildcard makes each pattern match extensions such as .d83 or .p84.
				openFileDialog1.Filter = "GAEB Dateien (*.d8*;*.p8*)|*.d8*;*.p8*|Alle Dateien (*.*)|*.*";
				openFileDialog1.CheckFileExists = true;
				// Cleared so the dialog does not preselect the file from an earlier pick.
				openFileDialog1.FileName = "";
				if (openFileDialog1.ShowDialog() == DialogResult.OK)
				{
					txtGaebFile.Text = openFileDialog1.FileName;
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		// Reads the file and runs step 2; this step closes only when step 2 reports OK.
		private void StartProcess()
		{
			// An empty or typed-in path that does not exist also takes this branch, so Reader is
			// only built for an existing file.
			if (!File.Exists(txtGaebFile.Text))
			{
				SDMessageBox.Show(mclsAppSettings.Translate("Bitte eine GAEB Datei auswählen !"), mclsAppSettings.AppDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				txtGaebFile.Focus();
				return;
			}
			Cursor = Cursors.WaitCursor;
			Reader clsReader;
			// If Reader throws, finally still restores the cursor. The exception then reaches
			// btnCheck_Click, which shows it, and step 2 is never opened.
			try
			{
				clsReader = new Reader(txtGaebFile.Text);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
			frmExchangeGAEB2 frm = new frmExchangeGAEB2(mclsAppSettings, miIdDocType, mdtPos, mPsTextControl, ref clsReader);
			frm.miInsertAt = miInsertAt;
			frm.ShowDialog();
			mbOkClicked = frm.mbOkClicked;
			// ShowDialog does not dispose the form, so it is disposed here once its result has
			// been read.
			frm.Dispose();
			if (mbOkClicked)
			{
				Close();
			}
		}

		private void btnCheck_Click(object sender, EventArgs e)
		{
			try
			{
				StartProcess();
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void frmExchangeGAEB1_KeyDown(object sender, KeyEventArgs e)
		{
			// KeyPreview is set, so the form sees Escape even when a child control has focus.
			if (e.KeyCode == Keys.Escape)
			{
				Close();
			}
		}

		private void frmExchangeGAEB1_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			AppRoutines.DisplayHelp(this, "_exchange_docs.htm");
			hlpevent.Handled = true;
		}
	}
}
