/*
 * Dialog that edits one merchandise position's number, two short description lines and a long
 * text. The caller passes the position as a ParamString, the Load handler shows it on the editors,
 * and OK reads the editors back into it, sets OkClicked and closes. The caller then reads
 * OkClicked and PosDatas. When the document is not updateable, the whole form is put out of edit
 * mode and OK is hidden.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZallaFen;

namespace ZenlaVik
{
	public class frmDocsMerchandise_Title : DevExpress.XtraEditors.XtraForm
	{
		#region Vars
		private AppSettings mclsAppSettings;
		private ZenlaVik.Tables.DocsMerchandise mclsDocs;
		private ZallaFen.ParamString mPosDatas;
		/// <summary>
		/// Set only by a successful OK. Cancel or closing the window another way leaves it false.
		/// </summary>
		private bool mbOkClicked = false;
		private ZallaFen.ExHandler mclsExHandler = new ZallaFen.ExHandler();

		#endregion

		#region Controls

		private System.Windows.Forms.Label lblKurztext1;
		private DevExpress.XtraEditors.SimpleButton btnOk ;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private System.Windows.Forms.Label lblKurztext2 ;
		private ZallaFen.Controls.IO.SDTextBox ptxtDescriptionLine1 ;
		private ZallaFen.Controls.IO.SDTextBox ptxtDescriptionLine2 ;
		private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtDescriptionDetails ;
		private System.Windows.Forms.Label lblDescriptionDetails ;
		private ZallaFen.Controls.IO.SDTextBox  ptxtPosNr ;
		private System.Windows.Forms.Label label1 ;
		private DevExpress.XtraEditors.GroupControl groupControl1 ;
		private System.ComponentModel.IContainer components;
		#endregion

		#region Constructors
		public frmDocsMerchandise_Title(AppSettings clsX, ZenlaVik.Tables.DocsMerchandise clsDocs, ZallaFen.ParamString PosDatas)
		{
			mclsAppSettings = clsX;
			// SetFormValues runs before InitializeComponent and SetupForm runs after it, so
			// SetupForm works on the created controls.
			mclsAppSettings.SetFormValues(this);
			InitializeComponent();
			mclsAppSettings.SetupForm(this);
			mclsDocs = clsDocs;
			mPosDatas = PosDatas;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Holds the value passed to the constructor until OK replaces it with the data read from
		/// the editors.
		/// </summary>
		public ZallaFen.ParamString PosDatas
		{
			get {return mPosDatas;}
		}

		public bool OkClicked
		{
			get { return mbOkClicked; }
		}
		#endregion

		#region Overrides

		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
			return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
		}


		protected override void Dispose(bool disposing)
		{
			// Runs before the components are disposed, on both the disposing and the non-disposing
			// path.
			mclsAppSettings.SetIniFormValues(this);
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Designer-Code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnOk = new DevExpress.XtraEditors.SimpleButton();
			this.lblKurztext1 = new System.Windows.Forms.Label();
			this.lblKurztext2 = new System.Windows.Forms.Label();
			this.ptxtDescriptionLine1 = new ZallaFen.Controls.IO.SDTextBox();
			this.ptxtDescriptionLine2 = new ZallaFen.Controls.IO.SDTextBox();
			this.ptxtDescriptionDetails = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
			this.lblDescriptionDetails = new System.Windows.Forms.Label();
			this.ptxtPosNr = new ZallaFen.Controls.IO.SDTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionDetails.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtPosNr.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(236, 269);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem1.Text = "Abbrechen";
			superToolTip1.Items.Add(toolTipTitleItem1);
			this.btnCancel.SuperTip = superToolTip1;
			this.btnCancel.TabIndex = 999;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.Location = new System.Drawing.Point(190, 269);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem2.Text = "Übernehmen";
			superToolTip2.Items.Add(toolTipTitleItem2);
			this.btnOk.SuperTip = superToolTip2;
			this.btnOk.TabIndex = 998;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// lblKurztext1
			// 
			this.lblKurztext1.Location = new System.Drawing.Point(7, 73);
			this.lblKurztext1.Name = "lblKurztext1";
			this.lblKurztext1.Size = new System.Drawing.Size(191, 18);
			this.lblKurztext1.TabIndex = 4;
			this.lblKurztext1.Text = "Kurztext1";
			// 
			// lblKurztext2
			// 
			this.lblKurztext2.Location = new System.Drawing.Point(7, 116);
			this.lblKurztext2.Name = "lblKurztext2";
			this.lblKurztext2.Size = new System.Drawing.Size(212, 18);
			this.lblKurztext2.TabIndex = 7;
			this.lblKurztext2.Text = "Kurztext2";
			// 
			// ptxtDescriptionLine1
			// 
			this.ptxtDescriptionLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ptxtDescriptionLine1.DataField = "DescriptionLine1";
			this.ptxtDescriptionLine1.Location = new System.Drawing.Point(5, 92);
			this.ptxtDescriptionLine1.MaxLength = 40;
			this.ptxtDescriptionLine1.Name = "ptxtDescriptionLine1";
			this.ptxtDescriptionLine1.Properties.MaxLength = 40;
			this.ptxtDescriptionLine1.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtDescriptionLine1.Size = new System.Drawing.Size(266, 20);
			this.ptxtDescriptionLine1.TabIndex = 4;
			this.ptxtDescriptionLine1.TypeCode = ZallaFen.TypeCodes.String;
			this.ptxtDescriptionLine1.UseParentFont = true;
			// 
			// ptxtDescriptionLine2
			// 
			this.ptxtDescriptionLine2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ptxtDescriptionLine2.DataField = "DescriptionLine2";
			this.ptxtDescriptionLine2.Location = new System.Drawing.Point(5, 137);
			this.ptxtDescriptionLine2.MaxLength = 40;
			this.ptxtDescriptionLine2.Name = "ptxtDescriptionLine2";
			this.ptxtDescriptionLine2.Properties.MaxLength = 40;
			this.ptxtDescriptionLine2.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtDescriptionLine2.Size = new System.Drawing.Size(266, 20);
			this.ptxtDescriptionLine2.TabIndex = 6;
			this.ptxtDescriptionLine2.TypeCode = ZallaFen.TypeCodes.String;
			this.ptxtDescriptionLine2.UseParentFont = true;
			// 
			// ptxtDescriptionDetails
			// 
			this.ptxtDescriptionDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
			this.ptxtDescriptionDetails.AutoScrollBar = true;
			this.ptxtDescriptionDetails.DataField = "DescriptionDetails";
			this.ptxtDescriptionDetails.Location = new System.Drawing.Point(5, 184);
			this.ptxtDescriptionDetails.MaxLength = 0;
			this.ptxtDescriptionDetails.Name = "ptxtDescriptionDetails";
			this.ptxtDescriptionDetails.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtDescriptionDetails.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.ptxtDescriptionDetails.Size = new System.Drawing.Size(266, 73);
			this.ptxtDescriptionDetails.TabIndex = 8;
			this.ptxtDescriptionDetails.TypeCode = ZallaFen.TypeCodes.String;
			this.ptxtDescriptionDetails.UseParentFont = true;
			// 
			// lblDescriptionDetails
			// 
			this.lblDescriptionDetails.Location = new System.Drawing.Point(7, 164);
			this.lblDescriptionDetails.Name = "lblDescriptionDetails";
			this.lblDescriptionDetails.Size = new System.Drawing.Size(176, 17);
			this.lblDescriptionDetails.TabIndex = 25;
			this.lblDescriptionDetails.Text = "Langtext :";
			// 
			// ptxtPosNr
			// 
			this.ptxtPosNr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ptxtPosNr.DataField = "PosNr";
			this.ptxtPosNr.Location = new System.Drawing.Point(5, 49);
			this.ptxtPosNr.MaxLength = 18;
			this.ptxtPosNr.MinimumSize = new System.Drawing.Size(25, 0);
			this.ptxtPosNr.Name = "ptxtPosNr";
			this.ptxtPosNr.Properties.MaxLength = 18;
			this.ptxtPosNr.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtPosNr.Size = new System.Drawing.Size(81, 20);
			this.ptxtPosNr.TabIndex = 2;
			this.ptxtPosNr.TypeCode = ZallaFen.TypeCodes.String;
			this.ptxtPosNr.UseParentFont = true;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(7, 30);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(223, 17);
			this.label1.TabIndex = 27;
			this.label1.Text = "Pos.-Nr.";
			// 
			// groupControl1
			// 
			this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupControl1.AppearanceCaption.Options.UseFont = true;
			this.groupControl1.AppearanceCaption.Options.UseTextOptions = true;
			this.groupControl1.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.groupControl1.Controls.Add(this.ptxtDescriptionLine1);
			this.groupControl1.Controls.Add(this.ptxtDescriptionDetails);
			this.groupControl1.Controls.Add(this.label1);
			this.groupControl1.Controls.Add(this.ptxtPosNr);
			this.groupControl1.Controls.Add(this.lblKurztext1);
			this.groupControl1.Controls.Add(this.lblDescriptionDetails);
			this.groupControl1.Controls.Add(this.lblKurztext2);
			this.groupControl1.Controls.Add(this.ptxtDescriptionLine2);
			this.groupControl1.Location = new System.Drawing.Point(0, 0);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(278, 264);
			this.groupControl1.TabIndex = 1;
			this.groupControl1.Text = "Daten";
			// 
			// frmDocsMerchandise_Title
			// 
			this.ClientSize = new System.Drawing.Size(280, 315);
			this.Controls.Add(this.groupControl1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.KeyPreview = true;
			this.Name = "frmDocsMerchandise_Title";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Gruppe";
			this.Load += new System.EventHandler(this.frmDocsMerchandise_Title_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDocsMerchandise_Title_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionDetails.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtPosNr.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Events
		private void frmDocsMerchandise_Title_Load(object sender, System.EventArgs e)
		{
			try
			{
				ZallaFen.ScreenHandler.DisplayParamStringAtForm(this, mPosDatas);
				if (!mclsDocs.IsUpdateable)
				{
					ZallaFen.ScreenHandler.SetEditMode(this, false);
					this.btnOk.Visible = false;
				}
				else
				{
					// The position number is editable only when the document uses individual line
					// numbers. In that case focus starts there, otherwise on the first description
					// line.
					ZallaFen.ScreenHandler.SetEditMode(this.ptxtPosNr, ZallaFen.DataHandler.CBoolean(mclsDocs.IndividualLineNumbers));
					ptxtDescriptionDetails.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;
					if (ZallaFen.DataHandler.CBoolean(mclsDocs.IndividualLineNumbers))
					{
						ptxtPosNr.Focus();
					}
					else
					{
						ptxtDescriptionLine1.Focus();
					}
				}
				mclsAppSettings.IndivAfterOpen(this, true);
			}
			catch (System.Exception ex)
			{
				// Handled in Rethrow mode rather than shown, unlike the OK handler.
				mclsExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Rethrow);
			}
		}

		/// <summary>
		/// The form receives these keys because KeyPreview is set. Ctrl+S and Page Down press OK
		/// and mark the key handled, and exceptions are swallowed.
		/// </summary>
		private void frmDocsMerchandise_Title_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode==Keys.S && e.Control) 
				{
					this.btnOk.PerformClick();
					e.Handled = true;
				}
					
				if (e.KeyCode == Keys.Next)
				{
					this.btnOk.PerformClick();
					e.Handled = true;
				}
			}
			catch
			{}
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				// If reading the editors throws, the exception is shown and the flag and the form
				// stay as they were.
				mPosDatas = ZallaFen.ScreenHandler.AcceptParamStringFromForm(this, mPosDatas);
				mbOkClicked = true;
				this.Close();
			}
			catch (System.Exception ex)
			{
				mclsExHandler.ShowException(ex);
			}
		}
		
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion
		
	}
}
