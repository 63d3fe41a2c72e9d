/*
 * A maintenance form for country records, with a list of countries on the left and the fields of
 * the selected record on the right: Nr, Country, Shortcut, IsMemberOfEU and VAT1 to VAT5. The
 * record object mclsAppSettings.Countries holds the current record and its edit state, and every
 * handler works through it. Picking an item reads the record and shows it in pnlDatas. New and
 * Edit switch to edit mode; Check writes the panel back and saves it, while Cancel or Escape leave
 * edit mode after an optional save prompt. Closing the form runs the same cancel logic and then
 * calls CheckCountriesTable.
 */
namespace ZenlaVik
{
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using SDDataHandler;
    using SDHelpers;
    using ZallaFen;
    using ZallaFen.Controls.IO;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmCountries : XtraForm
    {
        /// <summary>
        /// Supplies the Countries record object, the exception handler and the form setup calls
        /// that every method here relies on.
        /// </summary>
        private AppSettings mclsAppSettings;
        private Panel pnlList;
        private Splitter splitter1;
        private SDListBox lstItems;
        private Panel pnlDatas;
        private Label lblCountry;
        private Label lblNr;
        private SDTextBox ptxtNr;
        private SDTextBox pttxtCountry;
        private Label lblShortcut;
        private SDTextBox ptxtShortcut;
        private SDCheckBox pchkIsMemberOfEU;
        private SimpleButton btnCheck;
        private SimpleButton btnDelete;
        private SimpleButton btnEdit;
        private SimpleButton btnNew;
        private SimpleButton btnCancel;
        private SDTextBox ptxtVAT1;
        private Label lblVAT1;
        private SDTextBox ptxtVAT2;
        private Label lblVat2;
        private SDTextBox ptxtVAT3;
        private Label lblVat3;
        private SDTextBox ptxtVAT4;
        private Label lblVat4;
        private SDTextBox ptxtVAT5;
        private Label lblVat5;
        private IContainer components = null;

        /// <summary>
        /// SetFormValues runs before the controls are created, and SetupForm runs after
        /// InitializeComponent, once the controls exist.
        /// </summary>
        public frmCountries(AppSettings clsX)
        {
            this.mclsAppSettings = clsX;
            this.mclsAppSettings.SetFormValues(this);
            this.InitializeComponent();
            this.mclsAppSettings.SetupForm(this);
        }

        /// <summary>
        /// Returns true when edit mode may be left. Outside edit mode (IsUpdateable false) it
        /// returns true without acting. If the panel was modified, Yes saves and the save result
        /// decides, No discards, and any other answer returns false so editing continues.
        /// </summary>
        private bool CancelEdit()
        {
            bool flag = true;
            try
            {
                if (this.mclsAppSettings.Countries.IsUpdateable)
                {
                    if (this.IsModified)
                    {
                        switch (this.mclsAppSettings.ExHandler.DlgSaveChanges())
                        {
                            case DialogResult.Yes:
                                flag = this.RecordUpdate();
                                break;

                            case DialogResult.No:
                                flag = true;
                                break;

                            default:
                                flag = false;
                                break;
                        }
                    }
                    // Runs even after a successful RecordUpdate, which has already switched edit
                    // mode off.
                    if (flag)
                    {
                        this.mclsAppSettings.Countries.CancelUpdate();
                        this.SwitchEditMode(false);
                    }
                }
                return flag;
            }
            catch (Exception exception)
            {
                this.mclsAppSettings.ExHandler.ShowException(exception);
                // Returns whatever flag held when the exception was thrown.
                return flag;
            }
        }

        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new XtraFormPainter(this, base.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

        /// <summary>
        /// Writes the form's values through SetIniFormValues before the components are released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.mclsAppSettings.SetIniFormValues(this);
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void FillListItems()
        {
            this.FillListItems(null);
        }

        /// <summary>
        /// Reloads the list, then selects the first item when selectId is null, or otherwise the
        /// entry matching selectId. It then reads and shows that record, continuing quietly if the
        /// read fails.
        /// </summary>
        private void FillListItems(object selectId)
        {
            try
            {
                this.mclsAppSettings.Countries.FillListControl(this.lstItems, null);
                if (selectId == null)
                {
                    this.lstItems.SelectedIndex = 0;
                }
                else
                {
                    ScreenHandler.ListBoxLocate(this.lstItems, selectId);
                }
                this.RecordReadAndDisplay(ExHandler.enuExHandling.DefaultContinue);
            }
            catch (Exception exception)
            {
                this.mclsAppSettings.ExHandler.ShowException(exception);
            }
        }

        private void frmCountries_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            AppRoutines.DisplayHelp(this, "Laender.htm#laender");
            hlpevent.Handled = true;
        }

        /// <summary>
        /// KeyPreview is set, so the form sees these keys before the focused control does. Escape
        /// cancels editing or closes the form; Return saves while editing or starts editing
        /// otherwise. Any exception raised here is ignored.
        /// </summary>
        private void frmCountries_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    e.Handled = true;
                    if (this.mclsAppSettings.Countries.IsUpdateable)
                    {
                        this.CancelEdit();
                    }
                    else
                    {
                        base.Close();
                    }
                }
                if (e.KeyCode == Keys.Return)
                {
                    e.Handled = true;
                    if (this.mclsAppSettings.Countries.IsUpdateable)
                    {
                        this.RecordUpdate();
                    }
                    else
                    {
                        this.RecordEdit();
                    }
                }
                // Ctrl+F starts a list search, but only while the list has the focus.
                if ((e.Control && (e.KeyCode == Keys.F)) && this.lstItems.Focused)
                {
                    ScreenHandler.SearchList(this.lstItems, "");
                    e.Handled = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills the list first so a record is shown, then locks the panel into view mode.
        /// </summary>
        private void frmCountries_Load(object sender, EventArgs e)
        {
            try
            {
                this.FillListItems();
                this.SwitchEditMode(false);
                this.mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception exception)
            {
                this.mclsAppSettings.ExHandler.ShowException(exception);
            }
        }

        /// <summary>
        /// The list panel docks left, the splitter sits beside it and the data panel fills the
        /// rest. Each editor names its record field through DataField, and Shortcut input is forced
        /// to upper case.
        /// </summary>
        private void InitializeComponent()
        {
            SuperToolTip superTip = new SuperToolTip();
            ToolTipTitleItem item = new ToolTipTitleItem();
            SuperToolTip tip2 = new SuperToolTip();
            ToolTipTitleItem item2 = new ToolTipTitleItem();
            SuperToolTip tip3 = new SuperToolTip();
            ToolTipTitleItem item3 = new ToolTipTitleItem();
            SuperToolTip tip4 = new SuperToolTip();
            ToolTipTitleItem item4 = new ToolTipTitleItem();
            SuperToolTip tip5 = new SuperToolTip();
            ToolTipTitleItem item5 = new ToolTipTitleItem();
            this.pnlList = new Panel();
            this.lstItems = new SDListBox();
            this.splitter1 = new Splitter();
            this.pnlDatas = new Panel();
            this.ptxtVAT5 = new SDTextBox();
            this.lblVat5 = new Label();
            this.ptxtVAT4 = new SDTextBox();
            this.lblVat4 = new Label();
            this.ptxtVAT3 = new SDTextBox();
            this.lblVat3 = new Label();
            this.ptxtVAT2 = new SDTextBox();
            this.lblVat2 = new Label();
            this.ptxtVAT1 = new SDTextBox();
            this.lblVAT1 = new Label();
            this.ptxtShortcut = new SDTextBox();
            this.btnCancel = new SimpleButton();
            this.btnCheck = new SimpleButton();
            this.btnDelete = new SimpleButton();
            this.btnEdit = new SimpleButton();
            this.btnNew = new SimpleButton();
            this.pchkIsMemberOfEU = new SDCheckBox();
            this.lblShortcut = new Label();
            this.lblCountry = new Label();
            this.lblNr = new Label();
            this.ptxtNr = new SDTextBox();
            this.pttxtCountry = new SDTextBox();
            this.pnlList.SuspendLayout();
            this.lstItems.BeginInit();
            this.pnlDatas.SuspendLayout();
            this.ptxtVAT5.Properties.BeginInit();
            this.ptxtVAT4.Properties.BeginInit();
            this.ptxtVAT3.Properties.BeginInit();
            this.ptxtVAT2.Properties.BeginInit();
            this.ptxtVAT1.Properties.BeginInit();
            this.ptxtShortcut.Properties.BeginInit();
            this.pchkIsMemberOfEU.Properties.BeginInit();
            this.ptxtNr.Properties.BeginInit();
            this.pttxtCountry.Properties.BeginInit();
            base.SuspendLayout();
            this.pnlList.BackColor = Color.Transparent;
            this.pnlList.Controls.Add(this.lstItems);
            this.pnlList.Dock = DockStyle.Left;
            this.pnlList.Location = new Point(0, 0);
            this.pnlList.Name = "pnlList";
            this.pnlList.Size = new Size(0x90, 0xc0);
            this.pnlList.TabIndex = 0;
            this.lstItems.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            this.lstItems.Appearance.Options.UseFont = true;
            this.lstItems.AutoItemSize = false;
            this.lstItems.HighlightedItemStyle = HighlightStyle.Standard;
            this.lstItems.HotTrackSelectMode = HotTrackSelectMode.SelectItemOnHotTrackEx;
            this.lstItems.IncrementalSearch = true;
            this.lstItems.Location = new Point(0, 2);
            this.lstItems.Name = "lstItems";
            this.lstItems.Size = new Size(0x90, 0xba);
            this.lstItems.TabIndex = 0;
            this.lstItems.SelectedValueChanged += new EventHandler(this.lstItems_SelectedValueChanged);
            this.lstItems.DoubleClick += new EventHandler(this.lstItems_DoubleClick);
            this.splitter1.Location = new Point(0x90, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new Size(3, 0xc0);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            this.pnlDatas.BackColor = Color.Transparent;
            this.pnlDatas.Controls.Add(this.ptxtVAT5);
            this.pnlDatas.Controls.Add(this.lblVat5);
            this.pnlDatas.Controls.Add(this.ptxtVAT4);
            this.pnlDatas.Controls.Add(this.lblVat4);
            this.pnlDatas.Controls.Add(this.ptxtVAT3);
            this.pnlDatas.Controls.Add(this.lblVat3);
            this.pnlDatas.Controls.Add(this.ptxtVAT2);
            this.pnlDatas.Controls.Add(this.lblVat2);
            this.pnlDatas.Controls.Add(this.ptxtVAT1);
            this.pnlDatas.Controls.Add(this.lblVAT1);
            this.pnlDatas.Controls.Add(this.ptxtShortcut);
            this.pnlDatas.Controls.Add(this.btnCancel);
            this.pnlDatas.Controls.Add(this.btnCheck);
            this.pnlDatas.Controls.Add(this.btnDelete);
            this.pnlDatas.Controls.Add(this.btnEdit);
            this.pnlDatas.Controls.Add(this.btnNew);
            this.pnlDatas.Controls.Add(this.pchkIsMemberOfEU);
            this.pnlDatas.Controls.Add(this.lblShortcut);
            this.pnlDatas.Controls.Add(this.lblCountry);
            this.pnlDatas.Controls.Add(this.lblNr);
            this.pnlDatas.Controls.Add(this.ptxtNr);
            this.pnlDatas.Controls.Add(this.pttxtCountry);
            this.pnlDatas.Dock = DockStyle.Fill;
            this.pnlDatas.Location = new Point(0x93, 0);
            this.pnlDatas.Name = "pnlDatas";
            this.pnlDatas.Size = new Size(390, 0xc0);
            this.pnlDatas.TabIndex = 2;
            this.ptxtVAT5.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ptxtVAT5.DataField = "VAT5";
            this.ptxtVAT5.Location = new Point(0x147, 0x6d);
            this.ptxtVAT5.MaxLength = 15;
            this.ptxtVAT5.Name = "ptxtVAT5";
            this.ptxtVAT5.Properties.MaxLength = 15;
            this.ptxtVAT5.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtVAT5.Size = new Size(0x33, 20);
            this.ptxtVAT5.TabIndex = 0x17;
            this.ptxtVAT5.TypeCode = 0;
            this.ptxtVAT5.UseParentFont = true;
            this.lblVat5.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblVat5.Location = new Point(0xe2, 0x70);
            this.lblVat5.Name = "lblVat5";
            this.lblVat5.Size = new Size(0x60, 0x12);
            this.lblVat5.TabIndex = 0x18;
            this.lblVat5.Text = "MWST Satz 5";
            this.ptxtVAT4.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ptxtVAT4.DataField = "VAT4";
            this.ptxtVAT4.Location = new Point(0x147, 0x54);
            this.ptxtVAT4.MaxLength = 15;
            this.ptxtVAT4.Name = "ptxtVAT4";
            this.ptxtVAT4.Properties.MaxLength = 15;
            this.ptxtVAT4.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtVAT4.Size = new Size(0x33, 20);
            this.ptxtVAT4.TabIndex = 0x15;
            this.ptxtVAT4.TypeCode = 0;
            this.ptxtVAT4.UseParentFont = true;
            this.lblVat4.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblVat4.Location = new Point(0xe2, 0x57);
            this.lblVat4.Name = "lblVat4";
            this.lblVat4.Size = new Size(0x60, 0x12);
            this.lblVat4.TabIndex = 0x16;
            this.lblVat4.Text = "MWST Satz 4";
            this.ptxtVAT3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ptxtVAT3.DataField = "VAT3";
            this.ptxtVAT3.Location = new Point(0x147, 0x3b);
            this.ptxtVAT3.MaxLength = 15;
            this.ptxtVAT3.Name = "ptxtVAT3";
            this.ptxtVAT3.Properties.MaxLength = 15;
            this.ptxtVAT3.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtVAT3.Size = new Size(0x33, 20);
            this.ptxtVAT3.TabIndex = 0x13;
            this.ptxtVAT3.TypeCode = 0;
            this.ptxtVAT3.UseParentFont = true;
            this.lblVat3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblVat3.Location = new Point(0xe2, 0x3e);
            this.lblVat3.Name = "lblVat3";
            this.lblVat3.Size = new Size(0x60, 0x12);
            this.lblVat3.TabIndex = 20;
            this.lblVat3.Text = "MWST Satz 3";
            this.ptxtVAT2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ptxtVAT2.DataField = "VAT2";
            this.ptxtVAT2.Location = new Point(0x147, 0x22);
            this.ptxtVAT2.MaxLength = 15;
            this.ptxtVAT2.Name = "ptxtVAT2";
            this.ptxtVAT2.Properties.MaxLength = 15;
            this.ptxtVAT2.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtVAT2.Size = new Size(0x33, 20);
            this.ptxtVAT2.TabIndex = 0x11;
            this.ptxtVAT2.TypeCode = 0;
            this.ptxtVAT2.UseParentFont = true;
            this.lblVat2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblVat2.Location = new Point(0xe2, 0x25);
            this.lblVat2.Name = "lblVat2";
            this.lblVat2.Size = new Size(0x60, 0x12);
            this.lblVat2.TabIndex = 0x12;
            this.lblVat2.Text = "MWST Satz 2";
            this.ptxtVAT1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ptxtVAT1.DataField = "VAT1";
            this.ptxtVAT1.Location = new Point(0x147, 9);
            this.ptxtVAT1.MaxLength = 15;
            this.ptxtVAT1.Name = "ptxtVAT1";
            this.ptxtVAT1.Properties.MaxLength = 15;
            this.ptxtVAT1.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtVAT1.Size = new Size(0x33, 20);
            this.ptxtVAT1.TabIndex = 15;
            this.ptxtVAT1.TypeCode = 0;
            this.ptxtVAT1.UseParentFont = true;
            this.lblVAT1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblVAT1.Location = new Point(0xe2, 12);
            this.lblVAT1.Name = "lblVAT1";
            this.lblVAT1.Size = new Size(0x60, 0x12);
            this.lblVAT1.TabIndex = 0x10;
            this.lblVAT1.Text = "MWST Satz 1";
            this.ptxtShortcut.DataField = "Shortcut";
            this.ptxtShortcut.Location = new Point(0x6d, 0x1d);
            this.ptxtShortcut.MaxLength = 15;
            this.ptxtShortcut.Name = "ptxtShortcut";
            this.ptxtShortcut.Properties.CharacterCasing = CharacterCasing.Upper;
            this.ptxtShortcut.Properties.MaxLength = 15;
            this.ptxtShortcut.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtShortcut.Size = new Size(0x5b, 20);
            this.ptxtShortcut.TabIndex = 3;
            this.ptxtShortcut.TypeCode = 0;
            this.ptxtShortcut.UseParentFont = true;
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.Location = new Point(0x157, 0x92);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(40, 40);
            item.Text = "Abbrechen";
            superTip.Items.Add(item);
            this.btnCancel.SuperTip = superTip;
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnCheck.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCheck.Location = new Point(0x129, 0x92);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new Size(40, 40);
            item2.Text = "Übernehmen";
            tip2.Items.Add(item2);
            this.btnCheck.SuperTip = tip2;
            this.btnCheck.TabIndex = 13;
            this.btnCheck.Click += new EventHandler(this.btnCheck_Click);
            this.btnDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnDelete.Location = new Point(0x62, 0x92);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(40, 40);
            item3.Text = "Löschen";
            tip3.Items.Add(item3);
            this.btnDelete.SuperTip = tip3;
            this.btnDelete.TabIndex = 12;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            this.btnEdit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnEdit.Location = new Point(0x34, 0x92);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new Size(40, 40);
            item4.Text = "Bearbeiten";
            tip4.Items.Add(item4);
            this.btnEdit.SuperTip = tip4;
            this.btnEdit.TabIndex = 11;
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            this.btnNew.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnNew.Location = new Point(6, 0x92);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new Size(40, 40);
            item5.Text = "Neu";
            tip5.Items.Add(item5);
            this.btnNew.SuperTip = tip5;
            this.btnNew.TabIndex = 10;
            this.btnNew.Click += new EventHandler(this.btnNew_Click);
            this.pchkIsMemberOfEU.DataField = "IsMemberOfEU";
            this.pchkIsMemberOfEU.Location = new Point(7, 0x6d);
            this.pchkIsMemberOfEU.Name = "pchkIsMemberOfEU";
            this.pchkIsMemberOfEU.Properties.Caption = "  EU Mitglied";
            this.pchkIsMemberOfEU.Size = new Size(0x65, 0x13);
            this.pchkIsMemberOfEU.TabIndex = 5;
            this.pchkIsMemberOfEU.UseParentFont = true;
            this.lblShortcut.Location = new Point(0x6a, 9);
            this.lblShortcut.Name = "lblShortcut";
            this.lblShortcut.Size = new Size(0x80, 0x11);
            this.lblShortcut.TabIndex = 9;
            this.lblShortcut.Text = "ISO Länderzeichen";
            this.lblCountry.Location = new Point(6, 0x39);
            this.lblCountry.Name = "lblCountry";
            this.lblCountry.Size = new Size(0x4a, 0x11);
            this.lblCountry.TabIndex = 4;
            this.lblCountry.Text = "Land";
            this.lblNr.Location = new Point(6, 9);
            this.lblNr.Name = "lblNr";
            this.lblNr.Size = new Size(0x40, 0x11);
            this.lblNr.TabIndex = 3;
            this.lblNr.Text = "Nummer";
            this.ptxtNr.DataField = "Nr";
            this.ptxtNr.Location = new Point(6, 0x1d);
            this.ptxtNr.MaxLength = 15;
            this.ptxtNr.Name = "ptxtNr";
            this.ptxtNr.Properties.MaxLength = 15;
            this.ptxtNr.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtNr.Size = new Size(0x56, 20);
            this.ptxtNr.TabIndex = 2;
            this.ptxtNr.TypeCode = 0;
            this.ptxtNr.UseParentFont = true;
            this.pttxtCountry.DataField = "Country";
            this.pttxtCountry.Location = new Point(6, 0x4d);
            this.pttxtCountry.MaxLength = 50;
            this.pttxtCountry.Name = "pttxtCountry";
            this.pttxtCountry.Properties.MaxLength = 50;
            this.pttxtCountry.Properties.NullValuePromptAlwaysVisible = false;
            this.pttxtCountry.Size = new Size(0x84, 20);
            this.pttxtCountry.TabIndex = 4;
            this.pttxtCountry.TypeCode = 0;
            this.pttxtCountry.UseParentFont = true;
            base.ClientSize = new Size(0x219, 0xc0);
            base.Controls.Add(this.pnlDatas);
            base.Controls.Add(this.splitter1);
            base.Controls.Add(this.pnlList);
            base.KeyPreview = true;
            base.Name = "frmCountries";
            base.StartPosition = FormStartPosition.Manual;
            this.Text = "Länder";
            base.Closing += new CancelEventHandler(this.frmCountries_Closing);
            base.Load += new EventHandler(this.frmCountries_Load);
            base.HelpRequested += new HelpEventHandler(this.frmCountries_HelpRequested);
            base.KeyDown += new KeyEventHandler(this.frmCountries_KeyDown);
            this.pnlList.ResumeLayout(false);
            this.lstItems.EndInit();
            this.pnlDatas.ResumeLayout(false);
            this.ptxtVAT5.Properties.EndInit();
            this.ptxtVAT4.Properties.EndInit();
            this.ptxtVAT3.Properties.EndInit();
            this.ptxtVAT2.Properties.EndInit();
            this.ptxtVAT1.Properties.EndInit();
            this.ptxtShortcut.Properties.EndInit();
            this.pchkIsMemberOfEU.Properties.EndInit();
            this.ptxtNr.Properties.EndInit();
            this.pttxtCountry.Properties.EndInit();
            base.ResumeLayout(false);
        }

        private void lstItems_DoubleClick(object sender, EventArgs e)
        {
            this.RecordEdit();
        }

        private void lstItems_SelectedValueChanged(object sender, EventArgs e)
        {
            // FillListItems selects items in code and already reads the record itself, so this
            // handler only reacts to user selection while the list has focus. ExNoMessage
            // suppresses the error message for a failed read.
            if (this.lstItems.Focused)
            {
                this.RecordReadAndDisplay(ExHandler.enuExHandling.DefaultContinue | ExHandler.enuExHandling.ExNoMessage);
            }
        }

        /// <summary>
        /// Creates a new record, shows it and enters edit mode, where SwitchEditMode puts the focus
        /// on Nr.
        /// </summary>
        private void RecordAdd()
        {
            try
            {
                this.mclsAppSettings.Countries.Add();
                this.RecordDisplay();
                this.SwitchEditMode(true);
            }
            catch (Exception exception)
            {
                this.mclsAppSettings.ExHandler.ShowException(exception);
            }
        }

        /// <summary>
        /// Deletes the current record, the one last read for the selection. The list is then
        /// refilled and the first item selected.
        /// </summary>
        private void RecordDelete()
        {
            try
            {
                if (this.lstItems.SelectedValue != null)
                {
                    this.mclsAppSettings.Countries.Delete(true);
                    this.FillListItems();
                }
            }
            catch (Exception exception)
            {
                this.mclsAppSettings.ExHandler.ShowException(exception);
            }
        }

        private void RecordDisplay()
        {
            try
            {
                this.mclsAppSettings.Countries.DisplayAtControl(this.pnlDatas);
            }
            catch (Exception exception)
            {
                this.mclsAppSettings.ExHandler.ShowException(exception);
            }
        }

        /// <summary>
        /// Re-reads the selection with ExShow so editing starts from the stored values. Nr is
        /// disabled after SwitchEditMode, because that call enables the whole panel; as a result
        /// the key used by Read cannot be changed, and the focus moves to Shortcut.
        /// </summary>
        private void RecordEdit()
        {
            try
            {
                if (this.lstItems.SelectedValue != null)
                {
                    this.RecordReadAndDisplay(ExHandler.enuExHandling.ExShow);
                    this.mclsAppSettings.Countries.Edit();
                    this.SwitchEditMode(true);
                    ScreenHandler.SetEditMode(this.ptxtNr, false);
                    this.ptxtShortcut.Focus();
                }
            }
            catch (Exception exception)
            {
                this.mclsAppSettings.ExHandler.ShowException(exception);
            }
        }

        /// <summary>
        /// Returns true only when an item is selected and it was read and shown without an
        /// exception. An exception that escapes is handled according to iOnEx.
        /// </summary>
        private bool RecordReadAndDisplay(ExHandler.enuExHandling iOnEx)
        {
            try
            {
                if (this.lstItems.SelectedValue != null)
                {
                    this.mclsAppSettings.Countries.Read(this.lstItems.SelectedValue.ToString(), ExHandler.enuExHandling.ExShow);
                    this.RecordDisplay();
                    return true;
                }
                return false;
            }
            catch (Exception exception)
            {
                this.mclsAppSettings.ExHandler.HandleException(exception, iOnEx);
                return false;
            }
        }

        /// <summary>
        /// Copies the panel values into the record and saves it. The list is then refilled with the
        /// saved Nr selected, so a new or renamed entry stays selected. On failure it stays in edit
        /// mode and returns false, which lets CancelEdit and Closing block leaving.
        /// </summary>
        private bool RecordUpdate()
        {
            bool flag;
            try
            {
                this.mclsAppSettings.Countries.AcceptFromControl(this.pnlDatas);
                this.mclsAppSettings.Countries.Update();
                this.FillListItems(this.mclsAppSettings.Countries.Nr);
                this.SwitchEditMode(false);
                flag = true;
            }
            catch (Exception exception)
            {
                this.mclsAppSettings.ExHandler.ShowException(exception);
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// In edit mode the list, New, Edit and Delete are disabled so the selection cannot change
        /// mid-edit, and Check is enabled. Cancel is never toggled, so it always stays available.
        /// </summary>
        private void SwitchEditMode(bool bAllowEdit)
        {
            this.btnNew.Enabled = !bAllowEdit;
            this.btnEdit.Enabled = !bAllowEdit;
            this.btnDelete.Enabled = !bAllowEdit;
            this.btnCheck.Enabled = bAllowEdit;
            this.lstItems.Enabled = !bAllowEdit;
            ScreenHandler.SetEditMode(this.pnlDatas, bAllowEdit);
            if (bAllowEdit)
            {
                this.ptxtNr.Focus();
            }
            else
            {
                this.lstItems.Focus();
            }
        }

        /// <summary>
        /// Checks the whole form for changed editors.
        /// </summary>
        private bool IsModified
        {
            get
            {
                return ScreenHandler.IsModified(this);
            }
        }

        /// <summary>
        /// Behaves like Escape, cancelling an edit or closing the form.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (this.mclsAppSettings.Countries.IsUpdateable)
            {
                this.CancelEdit();
            }
            else
            {
                base.Close();
            }
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            this.RecordUpdate();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            this.RecordDelete();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            this.RecordEdit();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            this.RecordAdd();
        }

        /// <summary>
        /// Keeps the form open when CancelEdit returns false, which happens when the prompt is
        /// dismissed or the save fails.
        /// </summary>
        private void frmCountries_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = !this.CancelEdit();
            if (!e.Cancel)
            {
                this.mclsAppSettings.CheckCountriesTable(true, null);
            }
        }
    }
}
