/*
 * Lets the user browse, create, edit and delete rebate groups of a purchase or sales type, all
 * through one ZenlaVik.Tables.RebatGroups object that holds the current record. Changing the type
 * combo refills the list through FillListItems, and selecting in the list loads a record through
 * RecordReadAndDisplay. Buttons and keys lead into RecordAdd, RecordEdit, RecordDelete,
 * RecordUpdate and CancelEdit. Edit mode is read from mclsRebatGroups.IsUpdateable, while
 * SwitchEditMode only sets which controls are usable. Field values move between the record and
 * pnlDatas through DisplayAtControl and AcceptFromControl.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ZenlaVik {

  /// <summary>
  /// Rabattgruppen bearbeiten
  /// </summary>
  public class frmRebatGroups : DevExpress.XtraEditors.XtraForm {

    private AppSettings mclsAppSettings;
    /// <summary>
    /// Holds the current record and its edit state; every read, add, edit, delete and save on this
    /// form goes through it.
    /// </summary>
    private ZenlaVik.Tables.RebatGroups mclsRebatGroups;
    private System.Windows.Forms.Panel pnlList;
    private DevExpress.XtraEditors.SplitterControl splitter1;
    private ZallaFen.Controls.IO.SDListBox lstItems;
    private ZallaFen.Controls.IO.SDTextBox ptxtText;
    private System.Windows.Forms.Label lblText;
    private System.Windows.Forms.Panel pnlDatas;
    private System.Windows.Forms.Label lblGroupname;
    private ZallaFen.Controls.IO.SDTextBox ptxtGroupname;
    private System.Windows.Forms.Label lblAmount;
    private ZallaFen.Controls.IO.SDTextBox ptxtAmount;
    private DevExpress.XtraEditors.SimpleButton btnEdit;
    private DevExpress.XtraEditors.SimpleButton btnNew;
    private DevExpress.XtraEditors.SimpleButton btnCancel;
    private DevExpress.XtraEditors.SimpleButton btnCheck;
    private DevExpress.XtraEditors.SimpleButton btnDelete;
    private ZallaFen.Controls.IO.SDComboBox cmbTypes;
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// SetFormValues runs before the controls exist and SetupForm after InitializeComponent;
    /// mclsRebatGroups is created last, so it is still null during those calls.
    /// </summary>
    public frmRebatGroups(AppSettings clsX) {
      mclsAppSettings = clsX;
      mclsAppSettings.SetFormValues(this);
      InitializeComponent();
      mclsAppSettings.SetupForm(this);
      mclsRebatGroups = new ZenlaVik.Tables.RebatGroups(mclsAppSettings.Connection);
    }

    // ************************************************************
    // private Properties
    // ************************************************************

    private bool IsModified {
      get { return ZallaFen.ScreenHandler.IsModified(this); }
    }

    private string SelectedType {
      // Index 1 gives TypeSales; any other index, including -1 when nothing is selected, gives
      // TypePurchase. This relies on the row order built in frmRebatGroups_Load.
      get {
        // 0 = Einkauf
        // 1 = Verkauf
        if (cmbTypes.SelectedIndex == 1)
          return mclsRebatGroups.TypeSales;
        else
          return mclsRebatGroups.TypePurchase;
      }
    }

    protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter() {
      return new ZallaFen.XtraFormPainter(this, base.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
    }

    // ************************************************************
    // private Methods
    // ************************************************************

    // Override Dispose, um Einstellungen zu speichern
    protected override void Dispose(bool disposing) {
      // Form settings are saved on every Dispose call, whether or not disposing is true.
      mclsAppSettings.SetIniFormValues(this);
      if (disposing)
        if (components != null)
          components.Dispose();
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    private void InitializeComponent() {
      DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
      this.pnlList = new System.Windows.Forms.Panel();
      this.cmbTypes = new ZallaFen.Controls.IO.SDComboBox();
      this.lstItems = new ZallaFen.Controls.IO.SDListBox();
      this.splitter1 = new DevExpress.XtraEditors.SplitterControl();
      this.pnlDatas = new System.Windows.Forms.Panel();
      this.ptxtText = new ZallaFen.Controls.IO.SDTextBox();
      this.ptxtGroupname = new ZallaFen.Controls.IO.SDTextBox();
      this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
      this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
      this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
      this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
      this.btnNew = new DevExpress.XtraEditors.SimpleButton();
      this.lblAmount = new System.Windows.Forms.Label();
      this.ptxtAmount = new ZallaFen.Controls.IO.SDTextBox();
      this.lblText = new System.Windows.Forms.Label();
      this.lblGroupname = new System.Windows.Forms.Label();
      this.pnlList.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cmbTypes.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lstItems)).BeginInit();
      this.pnlDatas.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtText.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtGroupname.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtAmount.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // pnlList
      // 
      this.pnlList.BackColor = System.Drawing.Color.Transparent;
      this.pnlList.Controls.Add(this.cmbTypes);
      this.pnlList.Controls.Add(this.lstItems);
      this.pnlList.Dock = System.Windows.Forms.DockStyle.Left;
      this.pnlList.Location = new System.Drawing.Point(0, 0);
      this.pnlList.Name = "pnlList";
      this.pnlList.Size = new System.Drawing.Size(149, 148);
      this.pnlList.TabIndex = 0;
      // 
      // cmbTypes
      // 
      this.cmbTypes.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.cmbTypes.DataField = "";
      this.cmbTypes.DataSource = null;
      this.cmbTypes.DisplayMember = "";
      this.cmbTypes.EditValueAsSelected = false;
      this.cmbTypes.Location = new System.Drawing.Point(3, 4);
      this.cmbTypes.MaxLength = 0;
      this.cmbTypes.Name = "cmbTypes";
      this.cmbTypes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.cmbTypes.ReadOnly = false;
      this.cmbTypes.Size = new System.Drawing.Size(146, 20);
      this.cmbTypes.TabIndex = 12;
      this.cmbTypes.TypeCode = 0;
      this.cmbTypes.UseParentFont = true;
      this.cmbTypes.ValueMember = "";
      this.cmbTypes.SelectedValueChanged += new System.EventHandler(this.cmbTypes_SelectedValueChanged);
      // 
      // lstItems
      // 
      this.lstItems.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.lstItems.Appearance.Options.UseFont = true;
      this.lstItems.AutoItemSize = false;
      this.lstItems.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Standard;
      this.lstItems.HotTrackSelectMode = DevExpress.XtraEditors.HotTrackSelectMode.SelectItemOnHotTrackEx;
      this.lstItems.IncrementalSearch = true;
      this.lstItems.Location = new System.Drawing.Point(0, 27);
      this.lstItems.Name = "lstItems";
      this.lstItems.Size = new System.Drawing.Size(149, 117);
      this.lstItems.TabIndex = 0;
      this.lstItems.SelectedValueChanged += new System.EventHandler(this.lstItems_SelectedValueChanged);
      this.lstItems.DoubleClick += new System.EventHandler(this.lstItems_DoubleClick);
      // 
      // splitter1
      // 
      this.splitter1.Location = new System.Drawing.Point(149, 0);
      this.splitter1.Name = "splitter1";
      this.splitter1.Size = new System.Drawing.Size(6, 148);
      this.splitter1.TabIndex = 1;
      this.splitter1.TabStop = false;
      // 
      // pnlDatas
      // 
      this.pnlDatas.BackColor = System.Drawing.Color.Transparent;
      this.pnlDatas.Controls.Add(this.ptxtText);
      this.pnlDatas.Controls.Add(this.ptxtGroupname);
      this.pnlDatas.Controls.Add(this.btnCancel);
      this.pnlDatas.Controls.Add(this.btnCheck);
      this.pnlDatas.Controls.Add(this.btnDelete);
      this.pnlDatas.Controls.Add(this.btnEdit);
      this.pnlDatas.Controls.Add(this.btnNew);
      this.pnlDatas.Controls.Add(this.lblAmount);
      this.pnlDatas.Controls.Add(this.ptxtAmount);
      this.pnlDatas.Controls.Add(this.lblText);
      this.pnlDatas.Controls.Add(this.lblGroupname);
      this.pnlDatas.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlDatas.Location = new System.Drawing.Point(149, 0);
      this.pnlDatas.Name = "pnlDatas";
      this.pnlDatas.Size = new System.Drawing.Size(260, 148);
      this.pnlDatas.TabIndex = 2;
      // 
      // ptxtText
      // 
      this.ptxtText.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.ptxtText.DataField = "Description";
      this.ptxtText.Location = new System.Drawing.Point(8, 25);
      this.ptxtText.MaxLength = 0;
      this.ptxtText.Name = "ptxtText";
      this.ptxtText.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtText.Size = new System.Drawing.Size(240, 20);
      this.ptxtText.TabIndex = 1;
      this.ptxtText.TypeCode = 0;
      this.ptxtText.UseParentFont = true;
      // 
      // ptxtGroupname
      // 
      this.ptxtGroupname.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.ptxtGroupname.DataField = "Groupname";
      this.ptxtGroupname.Location = new System.Drawing.Point(8, 69);
      this.ptxtGroupname.MaxLength = 0;
      this.ptxtGroupname.Name = "ptxtGroupname";
      this.ptxtGroupname.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtGroupname.Size = new System.Drawing.Size(118, 20);
      this.ptxtGroupname.TabIndex = 2;
      this.ptxtGroupname.TypeCode = 0;
      this.ptxtGroupname.UseParentFont = true;
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.btnCancel.Location = new System.Drawing.Point(213, 100);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(40, 40);
      toolTipTitleItem1.Text = "Abbrechen";
      superToolTip1.Items.Add(toolTipTitleItem1);
      this.btnCancel.SuperTip = superToolTip1;
      this.btnCancel.TabIndex = 11;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // btnCheck
      // 
      this.btnCheck.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.btnCheck.Location = new System.Drawing.Point(167, 100);
      this.btnCheck.Name = "btnCheck";
      this.btnCheck.Size = new System.Drawing.Size(40, 40);
      toolTipTitleItem2.Text = "Übernehmen";
      superToolTip2.Items.Add(toolTipTitleItem2);
      this.btnCheck.SuperTip = superToolTip2;
      this.btnCheck.TabIndex = 10;
      this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
      // 
      // btnDelete
      // 
      this.btnDelete.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
      this.btnDelete.Location = new System.Drawing.Point(103, 100);
      this.btnDelete.Name = "btnDelete";
      this.btnDelete.Size = new System.Drawing.Size(40, 40);
      toolTipTitleItem3.Text = "Löschen";
      superToolTip3.Items.Add(toolTipTitleItem3);
      this.btnDelete.SuperTip = superToolTip3;
      this.btnDelete.TabIndex = 9;
      this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
      // 
      // btnEdit
      // 
      this.btnEdit.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
      this.btnEdit.Location = new System.Drawing.Point(57, 100);
      this.btnEdit.Name = "btnEdit";
      this.btnEdit.Size = new System.Drawing.Size(40, 40);
      toolTipTitleItem4.Text = "Bearbeiten";
      superToolTip4.Items.Add(toolTipTitleItem4);
      this.btnEdit.SuperTip = superToolTip4;
      this.btnEdit.TabIndex = 8;
      this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
      // 
      // btnNew
      // 
      this.btnNew.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
      this.btnNew.Location = new System.Drawing.Point(11, 100);
      this.btnNew.Name = "btnNew";
      this.btnNew.Size = new System.Drawing.Size(40, 40);
      toolTipTitleItem5.Text = "Neu";
      superToolTip5.Items.Add(toolTipTitleItem5);
      this.btnNew.SuperTip = superToolTip5;
      this.btnNew.TabIndex = 7;
      this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
      // 
      // lblAmount
      // 
      this.lblAmount.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.lblAmount.Location = new System.Drawing.Point(192, 52);
      this.lblAmount.Name = "lblAmount";
      this.lblAmount.Size = new System.Drawing.Size(59, 17);
      this.lblAmount.TabIndex = 6;
      this.lblAmount.Text = "Rabatt %";
      // 
      // ptxtAmount
      // 
      this.ptxtAmount.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.ptxtAmount.DataField = "Amount";
      this.ptxtAmount.Location = new System.Drawing.Point(192, 69);
      this.ptxtAmount.MaxLength = 0;
      this.ptxtAmount.Name = "ptxtAmount";
      this.ptxtAmount.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtAmount.Size = new System.Drawing.Size(56, 20);
      this.ptxtAmount.TabIndex = 5;
      this.ptxtAmount.TypeCode = 0;
      this.ptxtAmount.UseParentFont = true;
      // 
      // lblText
      // 
      this.lblText.Location = new System.Drawing.Point(8, 8);
      this.lblText.Name = "lblText";
      this.lblText.Size = new System.Drawing.Size(80, 18);
      this.lblText.TabIndex = 4;
      this.lblText.Text = "Text";
      // 
      // lblGroupname
      // 
      this.lblGroupname.Location = new System.Drawing.Point(8, 52);
      this.lblGroupname.Name = "lblGroupname";
      this.lblGroupname.Size = new System.Drawing.Size(80, 18);
      this.lblGroupname.TabIndex = 3;
      this.lblGroupname.Text = "Gruppe";
      // 
      // frmRebatGroups
      // 
      this.ClientSize = new System.Drawing.Size(409, 148);
      this.Controls.Add(this.splitter1);
      this.Controls.Add(this.pnlDatas);
      this.Controls.Add(this.pnlList);
      this.KeyPreview = true;
      this.Name = "frmRebatGroups";
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Closing += new System.ComponentModel.CancelEventHandler(this.frmRebatGroups_Closing);
      this.Load += new System.EventHandler(this.frmRebatGroups_Load);
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmRebatGroups_HelpRequested);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmRebatGroups_KeyDown);
      this.pnlList.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.cmbTypes.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lstItems)).EndInit();
      this.pnlDatas.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ptxtText.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtGroupname.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtAmount.Properties)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion

    /// <summary>
    /// Returns true when the form may leave edit mode or close. Outside edit mode it returns true
    /// at once. With unsaved changes, Yes saves through RecordUpdate, No discards, and any other
    /// answer returns false and keeps editing. Exceptions are shown and the current bRet is
    /// returned.
    /// </summary>
    private bool CancelEdit() {
      bool bRet = true;
      try {
        if (mclsRebatGroups.IsUpdateable) {
          if (this.IsModified) {
            switch (mclsAppSettings.ExHandler.DlgSaveChanges()) {
              case DialogResult.Yes:
                bRet = RecordUpdate();
                break;
              case DialogResult.No:
                bRet = true;
                break;
              default:
                bRet = false;
                break;
            }
          }
          if (bRet) { SwitchEditMode(false); }
        }
        return bRet;
      } catch (Exception exc) {
        mclsAppSettings.ExHandler.ShowException(exc);
        return bRet;
      }
    }

    private void FillListItems() {
      FillListItems(-1);
    }

    /// <summary>
    /// Reloads the list for the combo's current value and optionally reselects an entry. For
    /// example, with 3 entries and selectedIndex 3, the check 3 &gt; 3 fails and the list is left
    /// with no selection.
    /// </summary>
    private void FillListItems(int selectedIndex) {
      try {
        // With no combo value yet, the list is left unchanged.
        if (cmbTypes.SelectedValue != null) {
          lstItems.DataSource = null;
          lstItems.Items.Clear();
          mclsRebatGroups.FillListControl(cmbTypes.SelectedValue.ToString(), lstItems);
          // The amount field is shown only when the type value is not "S".
          if (cmbTypes.SelectedValue.ToString() == "S") {
            lblAmount.Visible = false;
            ptxtAmount.Visible = false;
          } else {
            lblAmount.Visible = true;
            ptxtAmount.Visible = true;
          }
          if (selectedIndex != -1 && lstItems.Items.Count > selectedIndex) {
            lstItems.SelectedIndex = selectedIndex;
            RecordReadAndDisplay(ZallaFen.ExHandler.enuExHandling.Show);
          } else
            lstItems.SelectedIndex = -1;
        }
      } catch (Exception exc) {
        mclsAppSettings.ExHandler.ShowException(exc);
      }
    }

    private void RecordAdd() {
      try {
        mclsRebatGroups.Add();
        mclsRebatGroups.Type = this.SelectedType;
        RecordDisplay();
        SwitchEditMode(true);
      } catch (Exception exc) {
        mclsAppSettings.ExHandler.ShowException(exc);
      }
    }

    private void RecordDelete() {
      try {
        if (lstItems.SelectedValue == null)
          return;
        // Deleting is refused while a record is being edited.
        if (mclsRebatGroups.IsUpdateable)
          return;
        if (mclsRebatGroups.Delete(true)) {
          FillListItems();
        }
      } catch (Exception exc) {
        mclsAppSettings.ExHandler.ShowException(exc);
      }
    }

    private void RecordDisplay() {
      try {
        mclsRebatGroups.DisplayAtControl(pnlDatas);
      } catch (Exception exc) {
        mclsAppSettings.ExHandler.ShowException(exc);
      }
    }

    private void RecordEdit() {
      try {
        if (lstItems.SelectedValue == null)
          return;
        if (mclsRebatGroups.IsUpdateable)
          return;
        // Rereads the selected record before Edit so that editing starts from stored data rather
        // than from what is on screen.
        RecordReadAndDisplay(ZallaFen.ExHandler.enuExHandling.Edit);
        mclsRebatGroups.Edit();
        SwitchEditMode(true);
      } catch (Exception exc) {
        mclsAppSettings.ExHandler.ShowException(exc);
      }
    }

    /// <summary>
    /// iOnEx only decides how this method's own catch handles an exception; Read itself is always
    /// passed Edit. Returns false when nothing is selected or reading fails.
    /// </summary>
    private bool RecordReadAndDisplay(ZallaFen.ExHandler.enuExHandling iOnEx) {
      try {
        if (lstItems.SelectedValue != null) {
          mclsRebatGroups.Read(this.SelectedType, lstItems.SelectedValue.ToString(), ZallaFen.ExHandler.enuExHandling.Edit);
          RecordDisplay();
          return true;
        } else
          return false;
      } catch (Exception exc) {
        mclsAppSettings.ExHandler.HandleException(exc, iOnEx);
        return false;
      }
    }

    private bool RecordUpdate() {
      try {
        if (!mclsRebatGroups.IsUpdateable)
          return false;
        mclsRebatGroups.AcceptFromControl(pnlDatas);
        // Type comes from the combo's value column, the same values SelectedType returns by index.
        mclsRebatGroups.Type = cmbTypes.SelectedValue.ToString();
        mclsRebatGroups.Update();
        FillListItems();
        // After the refill clears the selection, the saved record is reselected by assigning its
        // Groupname as the list value.
        lstItems.SelectedValue = mclsRebatGroups.Groupname;
        SwitchEditMode(false);
        return true;
      } catch (Exception exc) {
        // On failure the form stays in edit mode and false is returned, so CancelEdit and the
        // Closing handler keep the form open.
        mclsAppSettings.ExHandler.ShowException(exc);
        return false;
      }
    }

    /// <summary>
    /// While editing, the type combo and the list are disabled so the selected record cannot change
    /// during an edit.
    /// </summary>
    private void SwitchEditMode(bool bAllowEdit) {
      btnNew.Enabled = !bAllowEdit;
      btnEdit.Enabled = !bAllowEdit;
      btnDelete.Enabled = !bAllowEdit;
      btnCheck.Enabled = bAllowEdit;
      cmbTypes.Enabled = !bAllowEdit;
      lstItems.Enabled = !bAllowEdit;
      ZallaFen.ScreenHandler.SetEditMode(pnlDatas, bAllowEdit);
      if (bAllowEdit) {
        ptxtGroupname.Focus();
      } else {
        // Every exit from edit mode calls CancelUpdate, including the one after a successful
        // Update.
        mclsRebatGroups.CancelUpdate();
        lstItems.Focus();
      }
    }

    #region "Events"
    private void frmRebatGroups_Load(object sender, EventArgs e) {
      try {
        // Einkauf/Verkauf füllen
        // 0 = Einkauf
        // 1 = Verkauf
        DataTable clsTab = new DataTable("RebatGroupsTypes");
        DataColumn clsCol = new DataColumn();
        clsCol.DataType = Type.GetType("System.String");
        clsCol.ColumnName = "Type";
        clsTab.Columns.Add(clsCol);
        clsCol = new DataColumn();
        clsCol.DataType = Type.GetType("System.String");
        clsCol.ColumnName = "Text";
        clsTab.Columns.Add(clsCol);
        // Row 0 is purchase and row 1 is sales; SelectedType depends on this order.
        DataRow clsRow = clsTab.NewRow();
        clsRow["Type"] = mclsRebatGroups.TypePurchase;
        clsRow["Text"] = mclsAppSettings.Translate("Einkauf");
        clsTab.Rows.Add(clsRow);
        clsRow = clsTab.NewRow();
        clsRow["Type"] = mclsRebatGroups.TypeSales;
        clsRow["Text"] = mclsAppSettings.Translate("Verkauf");
        clsTab.Rows.Add(clsRow);
        cmbTypes.DataSource = clsTab;
        cmbTypes.DisplayMember = "Text";
        cmbTypes.ValueMember = "Type";
        cmbTypes.SelectedIndex = 0;
        // Called directly because cmbTypes_SelectedValueChanged ignores changes made while the
        // combo is not focused.
        FillListItems();
        cmbTypes.Focus();
        this.SwitchEditMode(false);
        mclsAppSettings.IndivAfterOpen(this, true);
      } catch (Exception exc) {
        mclsAppSettings.ExHandler.ShowException(exc);
      }
    }

    private void cmbTypes_SelectedValueChanged(object sender, System.EventArgs e) {
      // Only user changes refill the list; changes made by code, as in Load, are ignored here.
      if (cmbTypes.Focused) {
        FillListItems();
      }
    }

    private void lstItems_SelectedValueChanged(object sender, EventArgs e) {
      // Programmatic selection changes, such as in FillListItems, do not trigger a second read,
      // and read errors while browsing are ignored.
      if (lstItems.Focused)
        RecordReadAndDisplay(ZallaFen.ExHandler.enuExHandling.Ignore);
    }

    private void frmRebatGroups_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
      // Closing is cancelled when the user aborts the save prompt or the save fails.
      if (!this.CancelEdit()) {
        e.Cancel = true;
      }
    }

    private void lstItems_DoubleClick(object sender, EventArgs e) {
      this.RecordEdit();
    }

    private void frmRebatGroups_HelpRequested(object sender, HelpEventArgs hlpevent) {
      AppRoutines.DisplayHelp(this, "Rabattgruppen.htm");
      hlpevent.Handled = true;
    }

    /// <summary>
    /// KeyPreview is set, so the form sees these keys before the focused control does.
    /// </summary>
    private void frmRebatGroups_KeyDown(object sender, KeyEventArgs e) {
      try {
        if (e.KeyCode == Keys.Escape) {
          e.Handled = true;
          if (mclsRebatGroups.IsUpdateable)
            this.CancelEdit();
          else
            this.Close();
        }
        if (e.KeyCode == Keys.Return) {
          e.Handled = true;
          if (mclsRebatGroups.IsUpdateable)
            this.RecordUpdate();
          else
            this.RecordEdit();
        }
        // Delete is taken only outside edit mode, so while editing it still reaches the text
        // boxes.
        if (e.KeyCode == Keys.Delete && !mclsRebatGroups.IsUpdateable) {
          e.Handled = true;
          this.RecordDelete();
        }
        if (e.Control && e.KeyCode == Keys.F && lstItems.Focused) {
          ZallaFen.ScreenHandler.SearchList(this.lstItems, "");
          e.Handled = true;
        }
        // Keys not handled here are passed on to AppRoutines.WindowHandler.
        if (!e.Handled)
          AppRoutines.WindowHandler(e, mclsAppSettings);
      } catch {
      }
    }

    private void btnNew_Click(object sender, EventArgs e) {
      this.RecordAdd();
    }

    private void btnEdit_Click(object sender, EventArgs e) {
      this.RecordEdit();
    }

    private void btnDelete_Click(object sender, EventArgs e) {
      this.RecordDelete();
    }

    private void btnCheck_Click(object sender, EventArgs e) {
      this.RecordUpdate();
    }

    private void btnCancel_Click(object sender, EventArgs e) {
      // If CancelEdit returns false, edit mode is set again so the buttons and focus match
      // continued editing.
      if (mclsRebatGroups.IsUpdateable) {
        this.SwitchEditMode(!this.CancelEdit());
      } else
        this.Close();
    }
    #endregion

  }

}
