/*
 * A dialog for entering or editing one privacy documentation record: date, employee, type of
 * operation and description. The constructor hands the form to the settings object before and
 * after InitializeComponent and keeps the record object. The Load handler fills the two lists,
 * lets the record set up and fill the controls, then applies the add and disabled rules. The check
 * button validates the input, copies the control values into the record and saves it. Dispose
 * passes the form back to the settings object.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using SDHelpers;
using ZallaFen;
using ZallaFen.Controls;
using ZallaFen.Controls.IO;
using ZenlaVik.Tables;

namespace ZenlaVik
{
  public class frmPrivacy_Documentation : XtraForm
  {
    #region private definitions

    private AppSettings mclsAppSettings;
    private Privacy_Documentation mclsDocumentation;
    /// <summary>
    /// Set to true only after a successful save, so the caller can tell a saved record from Cancel
    /// or a closed window.
    /// </summary>
    public bool mbOkClicked;

    private System.Windows.Forms.Panel pnlDatas;
    private DevExpress.XtraEditors.SimpleButton btnCheck;
    private DevExpress.XtraEditors.SimpleButton btnCancel;
    private ZallaFen.Controls.IO.SDCombiBox pcbiIdEmployee;
    private System.Windows.Forms.Label label5;
    private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtDescription;
    private System.Windows.Forms.Label label2;
    private ZallaFen.Controls.IO.SDCombiBox pcbiIdType;
    private System.Windows.Forms.Label label1;
    private ZallaFen.Controls.SDDateTimePicker pteDatWorkday;
    private System.Windows.Forms.Label lblDateOfVoucher;
    private System.ComponentModel.IContainer components;

    #endregion

    #region Constructor
    
    public frmPrivacy_Documentation(    
      AppSettings clsX,
      Privacy_Documentation clsDocumentation)
    {
      this.mclsAppSettings = clsX;
      // SetFormValues has to run before InitializeComponent, while SetupForm runs after it;
      // SetupForm is called again in Load.
      this.mclsAppSettings.SetFormValues(this);

      this.InitializeComponent();

      this.mclsAppSettings.SetupForm(this);

      this.mclsDocumentation = clsDocumentation;
    }
    #endregion

    private bool IsModified
    {
      get
      {
        return ScreenHandler.IsModified(this);
      }
    }

    #region private methods

    protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
    {
      return new XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
    }

    private bool CancelEdit()
    {
      bool ret = true;
      try
      {
        return ret;
      }
      catch (Exception ex)
      {
        this.mclsAppSettings.ExHandler.ShowException(ex);
        return ret;
      }
    }

    /// <summary>
    /// CheckInput runs first, so invalid input throws before AcceptFromForm changes the record. Any
    /// exception is shown and false is returned, which keeps the dialog open.
    /// </summary>
    private bool RecordUpdate()
    {
      try
      {
        ScreenHandler.CheckInput(this);
        this.mclsDocumentation.AcceptFromForm(this);
        this.mclsDocumentation.Update();

        return true;
      }
      catch (Exception ex)
      {
        this.mclsAppSettings.ExHandler.ShowException(ex);
        return false;
      }
    }

 #endregion

    #region Windows Form Designer generated code

    protected override void Dispose(bool disposing)
    {
      // Runs on every Dispose, before the child components are released.
      this.mclsAppSettings.SetIniFormValues(this);
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
      DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
      this.pnlDatas = new System.Windows.Forms.Panel();
      this.pteDatWorkday = new ZallaFen.Controls.SDDateTimePicker();
      this.lblDateOfVoucher = new System.Windows.Forms.Label();
      this.pcbiIdType = new ZallaFen.Controls.IO.SDCombiBox();
      this.label1 = new System.Windows.Forms.Label();
      this.ptxtDescription = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
      this.label2 = new System.Windows.Forms.Label();
      this.pcbiIdEmployee = new ZallaFen.Controls.IO.SDCombiBox();
      this.label5 = new System.Windows.Forms.Label();
      this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
      this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
      this.pnlDatas.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pteDatWorkday.Properties.VistaTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pteDatWorkday.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtDescription.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // pnlDatas
      // 
      this.pnlDatas.BackColor = System.Drawing.Color.Transparent;
      this.pnlDatas.Controls.Add(this.pteDatWorkday);
      this.pnlDatas.Controls.Add(this.lblDateOfVoucher);
      this.pnlDatas.Controls.Add(this.pcbiIdType);
      this.pnlDatas.Controls.Add(this.label1);
      this.pnlDatas.Controls.Add(this.ptxtDescription);
      this.pnlDatas.Controls.Add(this.label2);
      this.pnlDatas.Controls.Add(this.pcbiIdEmployee);
      this.pnlDatas.Controls.Add(this.label5);
      this.pnlDatas.Controls.Add(this.btnCancel);
      this.pnlDatas.Controls.Add(this.btnCheck);
      this.pnlDatas.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlDatas.Location = new System.Drawing.Point(0, 0);
      this.pnlDatas.Name = "pnlDatas";
      this.pnlDatas.Size = new System.Drawing.Size(440, 301);
      this.pnlDatas.TabIndex = 2;
      // 
      // pteDatWorkday
      // 
      this.pteDatWorkday.DataField = "WorkingDate";
      this.pteDatWorkday.EditValue = null;
      this.pteDatWorkday.Location = new System.Drawing.Point(110, 12);
      this.pteDatWorkday.Modified = true;
      this.pteDatWorkday.Name = "pteDatWorkday";
      this.pteDatWorkday.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.pteDatWorkday.Properties.ShowToday = false;
      this.pteDatWorkday.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.False;
      this.pteDatWorkday.Properties.VistaEditTime = DevExpress.Utils.DefaultBoolean.False;
      this.pteDatWorkday.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, false)});
      this.pteDatWorkday.Properties.VistaTimeProperties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
      this.pteDatWorkday.Properties.VistaTimeProperties.ValidateOnEnterKey = true;
      this.pteDatWorkday.ReadOnly = false;
      this.pteDatWorkday.Size = new System.Drawing.Size(153, 20);
      this.pteDatWorkday.TabIndex = 1;
      this.pteDatWorkday.UseParentFont = true;
      // 
      // lblDateOfVoucher
      // 
      this.lblDateOfVoucher.Location = new System.Drawing.Point(6, 13);
      this.lblDateOfVoucher.Name = "lblDateOfVoucher";
      this.lblDateOfVoucher.Size = new System.Drawing.Size(62, 20);
      this.lblDateOfVoucher.TabIndex = 134;
      this.lblDateOfVoucher.Text = "Datum";
      this.lblDateOfVoucher.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // pcbiIdType
      // 
      this.pcbiIdType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
      this.pcbiIdType.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.pcbiIdType.Appearance.Options.UseBackColor = true;
      this.pcbiIdType.DataField = "IdTypeOfBooking";
      this.pcbiIdType.DataSource = null;
      this.pcbiIdType.DisplayMember = "";
      this.pcbiIdType.Location = new System.Drawing.Point(110, 69);
      this.pcbiIdType.Margin = new System.Windows.Forms.Padding(1);
      this.pcbiIdType.Modified = false;
      this.pcbiIdType.Name = "pcbiIdType";
      this.pcbiIdType.ReadOnly = false;
      this.pcbiIdType.Size = new System.Drawing.Size(318, 24);
      this.pcbiIdType.SizeCombo = ((ushort)(80));
      this.pcbiIdType.TabIndex = 132;
      this.pcbiIdType.UseParentFont = true;
      this.pcbiIdType.ValueMember = "";
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(6, 74);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(98, 20);
      this.label1.TabIndex = 133;
      this.label1.Text = "Art des Vorgangs";
      // 
      // ptxtDescription
      // 
      this.ptxtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
      this.ptxtDescription.AutoScrollBar = true;
      this.ptxtDescription.DataField = "WorkingDescription";
      this.ptxtDescription.Location = new System.Drawing.Point(110, 103);
      this.ptxtDescription.MaxLength = 0;
      this.ptxtDescription.Name = "ptxtDescription";
      this.ptxtDescription.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtDescription.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
      this.ptxtDescription.Size = new System.Drawing.Size(318, 135);
      this.ptxtDescription.TabIndex = 14;
      this.ptxtDescription.TypeCode = 0;
      this.ptxtDescription.UseParentFont = true;
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point(6, 105);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(98, 16);
      this.label2.TabIndex = 131;
      this.label2.Text = "Beschreibung";
      // 
      // pcbiIdEmployee
      // 
      this.pcbiIdEmployee.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
      this.pcbiIdEmployee.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.pcbiIdEmployee.Appearance.Options.UseBackColor = true;
      this.pcbiIdEmployee.DataField = "IdEmployee";
      this.pcbiIdEmployee.DataSource = null;
      this.pcbiIdEmployee.DisplayMember = "";
      this.pcbiIdEmployee.Location = new System.Drawing.Point(110, 39);
      this.pcbiIdEmployee.Margin = new System.Windows.Forms.Padding(1);
      this.pcbiIdEmployee.Modified = false;
      this.pcbiIdEmployee.Name = "pcbiIdEmployee";
      this.pcbiIdEmployee.ReadOnly = false;
      this.pcbiIdEmployee.Size = new System.Drawing.Size(318, 24);
      this.pcbiIdEmployee.SizeCombo = ((ushort)(80));
      this.pcbiIdEmployee.TabIndex = 2;
      this.pcbiIdEmployee.UseParentFont = true;
      this.pcbiIdEmployee.ValueMember = "";
      // 
      // label5
      // 
      this.label5.Location = new System.Drawing.Point(6, 44);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(98, 20);
      this.label5.TabIndex = 128;
      this.label5.Text = "Mitarbeiter";
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnCancel.Location = new System.Drawing.Point(392, 254);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(40, 40);
      toolTipTitleItem1.Text = "Abbrechen";
      superToolTip1.Items.Add(toolTipTitleItem1);
      this.btnCancel.SuperTip = superToolTip1;
      this.btnCancel.TabIndex = 22;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // btnCheck
      // 
      this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnCheck.Location = new System.Drawing.Point(346, 254);
      this.btnCheck.Name = "btnCheck";
      this.btnCheck.Size = new System.Drawing.Size(40, 40);
      toolTipTitleItem2.Text = "Übernehmen";
      superToolTip2.Items.Add(toolTipTitleItem2);
      this.btnCheck.SuperTip = superToolTip2;
      this.btnCheck.TabIndex = 20;
      this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
      // 
      // frmPrivacy_Documentation
      // 
      this.ClientSize = new System.Drawing.Size(440, 301);
      this.Controls.Add(this.pnlDatas);
      this.KeyPreview = true;
      this.LookAndFeel.SkinName = "The Asphalt World";
      this.Name = "frmPrivacy_Documentation";
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "Vorgang erfassen";
      this.Load += new System.EventHandler(this.frmPrivacy_Documentation_Load);
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmPrivacy_DataTypes_HelpRequested);
      this.pnlDatas.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pteDatWorkday.Properties.VistaTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pteDatWorkday.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtDescription.Properties)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

    private void frmPrivacy_Documentation_Load(
      object sender,
      System.EventArgs e)
    {
      try
      {
        this.mclsAppSettings.SetupForm(this);

        // The lists are filled before DisplayAtForm, so the record's stored ids can be selected in
        // them.
        this.mclsAppSettings.Constants.FillListControl(
          this.mclsAppSettings.Constants.TypePrivacyDocumentation,
          this.pcbiIdType);
        this.mclsAppSettings.Employees.FillListControl(
          this.pcbiIdEmployee,
          "Employee");

        this.mclsAppSettings.TranslateSDCombiBoxColumns(this);
        this.mclsDocumentation.SetupForm(this);
        this.mclsDocumentation.DisplayAtForm(this);

        this.ptxtDescription.Properties.BeforeShowMenu +=
          this.mclsAppSettings.ExtendDefaultDevExpressPopup;

        // A new record starts with the first type selected; the employee is preselected only for
        // admin users.
        if (this.mclsDocumentation.EditMode == TableHandler.enuEditModes.Add)
        {
          this.pcbiIdType.SelectFirstItem();
          if (this.mclsAppSettings.UserIsAdmin)
          {
            this.pcbiIdEmployee.SelectFirstItem();
          }
        }

        // In disabled mode the panel's controls become read-only, with copying allowed by an ini
        // value. The check button is also disabled, so the record cannot be saved.
        if (this.mclsDocumentation.EditMode == TableHandler.enuEditModes.Disabled)
        {
          ScreenHandler.SetEditMode(pnlDatas, false, this.mclsAppSettings.IniValues.AllowCopyInDisabledMode);
          this.btnCheck.Enabled = false;
        }

        mclsAppSettings.IndivAfterOpen(this, true);
      }
      catch (Exception ex)
      {
        this.mclsAppSettings.ExHandler.ShowException(ex);
      }
    }

    private void frmPrivacy_DataTypes_HelpRequested(
      object sender,
      HelpEventArgs hlpevent)
    {
      AppRoutines.DisplayHelp(this, "stammdaten.htm");
      // Marks the event as handled so that default help processing does not run as well.
      hlpevent.Handled = true;
    }
    private void btnCheck_Click(object sender, System.EventArgs e)
    {
      // The form closes only when the save succeeded; on failure the user can correct the input.
      if (this.RecordUpdate())
      {
        this.mbOkClicked = true;
        this.Close();
      }
    }

    private void btnCancel_Click(object sender, System.EventArgs e)
    {
      this.Close();
    }
  }
}
