/*
 * Runs the cash-closing dialog, which compares the cash balance given by the caller with a balance
 * the user enters. The constructor stores that balance and binds a VouchersCashBook record to the
 * application's connection. On load, the date is set to today and both amount boxes are filled
 * with the balance. Each edit of the entered amount recalculates the difference and colours it.
 * Process rejects a negative amount, then fills and saves the record, sets mbUpdateClicked and
 * closes the form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data.OleDb;
using ZallaFen;
using ZenlaVik.Tables;
using ZallaFen.Controls.IO;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace ZenlaVik
{
	public class frmVouchersCashBook : DevExpress.XtraEditors.XtraForm
	{

#region  Vom Windows Form Designer generierter Code 

		private AppSettings mclsAppSettings;
		/// <summary>
		/// Set to true only after Process has saved the record, so a caller can read it after the
		/// dialog closes to learn whether a closing was stored.
		/// </summary>
		public bool mbUpdateClicked;
		/// <summary>
		/// Balance passed to the constructor; it is shown in the system box and used when computing
		/// the difference.
		/// </summary>
		private double dblSaldo;
		private VouchersCashBook mclsCashBook;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private ZallaFen.Controls.IO.SDTextBox ptxtSumSystem;
		private System.Windows.Forms.Label lblDocSum;
		private System.Windows.Forms.Label label2;
		private ZallaFen.Controls.IO.SDCalcEdit ptxtSumManual;
		private System.Windows.Forms.Label label1;
		private ZallaFen.Controls.IO.SDTextBox ptxtDifference;
		private System.Windows.Forms.Label label3;
		private ZallaFen.Controls.SDDateTimePicker datVouchersDate;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnCheck;
		private System.ComponentModel.IContainer components;
		
		//Das folgende ist für den Windows Form-Designer erforderlich
		//Sie kann mit dem Windows Form-Designer modifiziert werden.
		//Verwenden Sie nicht den Code-Editor zur Bearbeitung.
		private void InitializeComponent()
		{
			var superToolTip6 = new DevExpress.Utils.SuperToolTip();
			var toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
			var superToolTip7 = new DevExpress.Utils.SuperToolTip();
			var toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.datVouchersDate = new ZallaFen.Controls.SDDateTimePicker();
			this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
			this.ptxtDifference = new ZallaFen.Controls.IO.SDTextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.ptxtSumManual = new ZallaFen.Controls.IO.SDCalcEdit();
			this.label1 = new System.Windows.Forms.Label();
			this.ptxtSumSystem = new ZallaFen.Controls.IO.SDTextBox();
			this.lblDocSum = new System.Windows.Forms.Label();

			this.panelControl1.BeginInit();
			this.panelControl1.SuspendLayout();
			this.datVouchersDate.Properties.VistaTimeProperties.BeginInit();
			this.datVouchersDate.Properties.BeginInit();
			this.ptxtDifference.Properties.BeginInit();
			this.ptxtSumManual.Properties.BeginInit();
			this.ptxtSumSystem.Properties.BeginInit();
			this.SuspendLayout();
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.btnCancel);
			this.panelControl1.Controls.Add(this.datVouchersDate);
			this.panelControl1.Controls.Add(this.btnCheck);
			this.panelControl1.Controls.Add(this.ptxtDifference);
			this.panelControl1.Controls.Add(this.label3);
			this.panelControl1.Controls.Add(this.label2);
			this.panelControl1.Controls.Add(this.ptxtSumManual);
			this.panelControl1.Controls.Add(this.label1);
			this.panelControl1.Controls.Add(this.ptxtSumSystem);
			this.panelControl1.Controls.Add(this.lblDocSum);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl1.Location = new System.Drawing.Point(0, 0);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(321, 182);
			this.panelControl1.TabIndex = 0;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(267, 133);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem11.Text = "Abbrechen";
			superToolTip6.Items.Add(toolTipTitleItem11);
			this.btnCancel.SuperTip = superToolTip6;
			this.btnCancel.TabIndex = 14;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// datVouchersDate
			// 
			this.datVouchersDate.DataField = "";
			this.datVouchersDate.EditValue = null;
			this.datVouchersDate.Location = new System.Drawing.Point(198, 10);
			this.datVouchersDate.Modified = true;
			this.datVouchersDate.Name = "datVouchersDate";
			this.datVouchersDate.Properties.AllowNullInput = DefaultBoolean.False;
			this.datVouchersDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.datVouchersDate.Properties.ShowToday = false;
			this.datVouchersDate.Properties.VistaDisplayMode = DefaultBoolean.True;
			this.datVouchersDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton()});
			this.datVouchersDate.ReadOnly = false;
			this.datVouchersDate.Size = new System.Drawing.Size(109, 20);
			this.datVouchersDate.TabIndex = 2;
			this.datVouchersDate.UseParentFont = true;
			// 
			// btnCheck
			// 
			this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCheck.Location = new System.Drawing.Point(221, 133);
			this.btnCheck.Name = "btnCheck";
			this.btnCheck.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem12.Text = "Übernehmen";
			superToolTip7.Items.Add(toolTipTitleItem12);
			this.btnCheck.SuperTip = superToolTip7;
			this.btnCheck.TabIndex = 13;
			this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
			// 
			// ptxtDifference
			// 
			this.ptxtDifference.DataField = "";
			this.ptxtDifference.Location = new System.Drawing.Point(198, 94);
			this.ptxtDifference.MaxLength = 0;
			this.ptxtDifference.Name = "ptxtDifference";
			this.ptxtDifference.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.ptxtDifference.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtDifference.Properties.ReadOnly = true;
			this.ptxtDifference.Size = new System.Drawing.Size(109, 20);
			this.ptxtDifference.TabIndex = 78;
			this.ptxtDifference.TabStop = false;
			this.ptxtDifference.TypeCode = 0;
			this.ptxtDifference.UseParentFont = true;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(12, 13);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(176, 17);
			this.label3.TabIndex = 77;
			this.label3.Text = "Kassa Saldo per:";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(12, 97);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 17);
			this.label2.TabIndex = 76;
			this.label2.Text = "Differenz:";
			// 
			// ptxtSumManual
			// 
			this.ptxtSumManual.DataField = "";
			this.ptxtSumManual.Location = new System.Drawing.Point(198, 66);
			this.ptxtSumManual.MaxLength = 0;
			this.ptxtSumManual.Name = "ptxtSumManual";
			this.ptxtSumManual.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.ptxtSumManual.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(Keys.F11);
			this.ptxtSumManual.Size = new System.Drawing.Size(109, 20);
			this.ptxtSumManual.TabIndex = 1;
			this.ptxtSumManual.TypeCode = 0;
			this.ptxtSumManual.UseParentFont = true;
			this.ptxtSumManual.EditValueChanged += ptxtSumManual_EditValueChanged;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(12, 69);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(144, 17);
			this.label1.TabIndex = 74;
			this.label1.Text = "tatsächlicher Saldo:";
			// 
			// ptxtSumSystem
			// 
			this.ptxtSumSystem.DataField = "";
			this.ptxtSumSystem.Location = new System.Drawing.Point(198, 38);
			this.ptxtSumSystem.MaxLength = 0;
			this.ptxtSumSystem.Name = "ptxtSumSystem";
			this.ptxtSumSystem.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.ptxtSumSystem.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtSumSystem.Properties.ReadOnly = true;
			this.ptxtSumSystem.Size = new System.Drawing.Size(109, 20);
			this.ptxtSumSystem.TabIndex = 71;
			this.ptxtSumSystem.TabStop = false;
			this.ptxtSumSystem.TypeCode = 0;
			this.ptxtSumSystem.UseParentFont = true;
			// 
			// lblDocSum
			// 
			this.lblDocSum.BackColor = System.Drawing.Color.Transparent;
			this.lblDocSum.Location = new System.Drawing.Point(12, 41);
			this.lblDocSum.Name = "lblDocSum";
			this.lblDocSum.Size = new System.Drawing.Size(176, 17);
			this.lblDocSum.TabIndex = 72;
			this.lblDocSum.Text = "Kassa Saldo laut System:";
			// 
			// frmVouchersCashBook
			// 
			this.ClientSize = new System.Drawing.Size(321, 182);
			this.Controls.Add(this.panelControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmVouchersCashBook";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Tag = "LoadDevExSpellChecker=False";
			this.Text = "Kassa Abschluß";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.frmVouchersCashBook_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDocsPayment_KeyDown);
			this.panelControl1.EndInit();
			this.panelControl1.ResumeLayout(false);
			this.datVouchersDate.Properties.VistaTimeProperties.EndInit();
			this.datVouchersDate.Properties.EndInit();
			this.ptxtDifference.Properties.EndInit();
			this.ptxtSumManual.Properties.EndInit();
			this.ptxtSumSystem.Properties.EndInit();
			this.ResumeLayout(false);

		}

#endregion

		public frmVouchersCashBook(AppSettings clsX, double CurrentSaldo)
		{
			mclsAppSettings = clsX;
			// Settings are applied both before and after the designer builds the controls; keep
			// these calls around InitializeComponent in this order.
			mclsAppSettings.SetFormValues(this);
			InitializeComponent();
			mclsAppSettings.SetupForm(this);
			this.dblSaldo = CurrentSaldo;
			this.mclsCashBook = new VouchersCashBook(mclsAppSettings.Connection);
		}

		private void frmVouchersCashBook_Load(System.Object sender, System.EventArgs e)
		{
			try
			{
				datVouchersDate.EditValue = DateTime.Today;
                ptxtSumSystem.Text = DataHandler.FormatPrice(this.dblSaldo, 2);
                // The entered amount starts equal to the system amount, so the user only edits it
                // when the count differs.
                ptxtSumManual.Text = ptxtSumSystem.Text;
                this.ActiveControl = ptxtSumManual;
			}
			catch
			{
			}
		}

		private void ptxtSumManual_EditValueChanged(object sender, System.EventArgs e)
		{
			try
			{
                double dblManual = DataHandler.CDouble(this.ptxtSumManual.Text);
				// The difference is system minus entered, rounded to two places so float residue
				// cannot turn the box red; for example, system 150.00 and entered 149.50 gives
				// 0.50 (red), and equal values give 0 (green).
				double dblDiff = Math.Round(this.dblSaldo - dblManual, 2);
                ptxtDifference.Text = DataHandler.FormatPrice(dblDiff, 2);
                if (dblDiff == 0)
                {
                    ptxtDifference.BackColor = Color.ForestGreen;
                }
                else
                {
                    ptxtDifference.BackColor = Color.Red;
                }
            }
			catch (Exception ex)
			{
                this.mclsAppSettings.ExHandler.ShowException(ex);
			}

		}

        private void frmDocsPayment_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.ActiveControl != null)
            {
                // Matches type names as strings: focus sits in the inner mask box of an
                // SDCalcEdit. While its popup is open, Tab, Return and Escape are forwarded to the
                // editor and marked handled, so Escape closes the popup and not the form.
                if (this.ActiveControl.GetType().Name == "TextBoxMaskBox" && this.ActiveControl.Parent.GetType().Name == "SDCalcEdit")
                {
                    var combo = this.ActiveControl.Parent as ZallaFen.Controls.IO.SDCalcEdit;
                    if (combo.IsPopupOpen)
                    {
                        switch (e.KeyCode)
                        {
                            case Keys.Tab:
                            case Keys.Return:
                            case Keys.Escape:
                                e.Handled = true;
                                combo.SendKey(e);
                                break;
                        }
                    }
                }
                if (e.Handled)
                    return;
            }
            // An unhandled Escape closes without saving, leaving mbUpdateClicked false.
            if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                this.Close();
            }
        }

        private void btnCancel_Click(System.Object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnCheck_Click(System.Object sender, System.EventArgs e)
		{
			this.Process();
		}

        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void Process()
		{
			try
			{
                // A negative entered amount shows a message and returns before anything is added
                // or saved.
                if (DataHandler.CDouble(this.ptxtSumManual.Text) < 0)
                {
                    string strError = "Kassabschluß kann nicht negativ sein!";
                    this.mclsAppSettings.DisplayMessage(strError);
                    return;
                }
				// Add is called before the fields are assigned and Update after them; keep this
				// order.
				this.mclsCashBook.Add();
				// Only the date part is compared. Today's date goes through AddTimeToDate; any
				// other chosen date goes through EndOfDay.
				if (DataHandler.CDateOnly(this.datVouchersDate.EditValue) == DateTime.Today)
				{
                    this.mclsCashBook.DateOfCashBook = (DateTimeUtilities.AddTimeToDate(DataHandler.CDate(this.datVouchersDate.EditValue)));
				}
				else
				{
                    this.mclsCashBook.DateOfCashBook = (DateTimeUtilities.EndOfDay(DataHandler.CDate(this.datVouchersDate.EditValue)));
				}
                this.mclsCashBook.ValueManual = (DataHandler.CDouble(ptxtSumManual.Text));
				this.mclsCashBook.IdCompany = (this.mclsAppSettings.IdCompany);
                // The system value is parsed back from the formatted text, so it stores the
                // two-decimal figure shown, not dblSaldo itself.
                this.mclsCashBook.ValueSystem = (DataHandler.CDouble(ptxtSumSystem.Text));
				this.mclsCashBook.Update();
				// Reached only if Update did not throw; on an exception the form stays open and
				// the flag stays false.
				this.mbUpdateClicked = true;
				this.Close();
			}
			catch (Exception ex)
			{
			    this.mclsAppSettings.ExHandler.ShowException(ex);
			}

		}


	}
}
