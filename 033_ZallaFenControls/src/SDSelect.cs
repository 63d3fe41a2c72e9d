/*
 * Provides a single filter row: the user picks a field from a list of SelectItem entries, picks a
 * comparator, and types or picks one or two values, from which an SQL condition is built. Changing
 * the field runs SetupControls, which assigns value lists and decides which of several stacked
 * value editors is shown, and then ComboCompareFill, which offers only the comparators that fit
 * the field's type code. Changing the comparator shows or hides the second ("to") editor, and
 * ArrangeControls then places and sizes whatever is visible. Text, TextTo, the Default* setters
 * and SqlWhere all pick their editor by which one is currently visible. Defaults therefore have to
 * be applied in the order field, then comparator, then values.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace ZallaFen.Controls
{
    /// <summary>
    /// A composite DevExpress user control: one field selector, one comparator selector and several
    /// value editors placed at the same spot, where visibility decides which one the user sees.
    /// </summary>
    public class SDSelect : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Equal through NotEqual get the values 0 to 9, and the names below reuse those values. An
        /// alias such as Greater is therefore the same value as IsBigger, and every switch in this
        /// class treats the two alike.
        /// </summary>
        public enum enuComparators
        {
            Equal,
            BeginsWith,
            Contains,
            IsLess,
            IsLessOrEqual,
            IsBigger,
            IsBiggerOrEqual,
            IsBetween,
            ContainsNot,
            NotEqual,
            // Names the main program uses for the same comparators.
            IsEqualTo = Equal,
            Less = IsLess,
            LessOrEqual = IsLessOrEqual,
            Greater = IsBigger,
            GreaterOrEqual = IsBiggerOrEqual,
            GreaterEqual = IsBiggerOrEqual,
            Between = IsBetween,
            BetweenInclusive = IsBetween,
            /// <summary>
            /// Each of these lower-case names only shares a value with a member above and adds no
            /// comparator of its own.
            /// </summary>
            equal = Equal, less = IsLess, less_once_or_equal = IsLessOrEqual, greater = IsBigger, greater_once_or_equal = IsBiggerOrEqual, range = IsBetween, cpMaior = IsBigger
        }

        /// <summary>
        /// Field selector, bound to the DataSource property. The items are SelectItem objects, or
        /// caption strings whose positions match that list.
        /// </summary>
        private SDSelectComboBox cmbFields;
        private SDSelectComboBox cmbCompare;
        private DevExpress.XtraEditors.TextEdit txtContent;
        /// <summary>
        /// Single-choice value list, used for Bool and Integer fields that supply PossibleValues,
        /// and for the Ja/Nein choice of type code 1.
        /// </summary>
        private SDSelectComboBox cmbContent;
        private DevExpress.XtraEditors.TextEdit txtContentTo;
        private DevExpress.XtraEditors.DateEdit datContent;
        private DevExpress.XtraEditors.DateEdit datContentTo;
        /// <summary>
        /// Multi-choice value list for fields of other types that supply PossibleValues. It serves
        /// the Contains and ContainsNot comparators and produces its own IN clause.
        /// </summary>
        private Controls.IO.SDCheckedComboBox cmbContent2;
        private System.ComponentModel.Container components;

        /// <summary>
        /// When true, InitLayout and OnParentFontChanged copy the parent's font onto this control.
        /// </summary>
        bool mbUseParentFont = true;
        System.Windows.Forms.BorderStyle mBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        /// <summary>
        /// Passed to DataHandler when SqlWhere builds its SQL and handed to cmbContent2, so that
        /// values are formatted for this database kind.
        /// </summary>
        DataHandler.SupportedDatabases mDatabaseType = DataHandler.SupportedDatabases.MsSql;
        /// <summary>
        /// Raised, with this control as the sender, by the key handlers of the two text editors
        /// further down.
        /// </summary>
        public event System.Windows.Forms.KeyEventHandler TextContent_KeyDown;
        /// <summary>
        /// The member names are assigned after InitializeComponent because the designer code sets
        /// them to empty strings. Assigned earlier, they would be overwritten.
        /// </summary>
        public SDSelect()
        {
            InitializeComponent();
            // SelectItem entries in cmbFields are keyed by Fieldname and shown by Caption.
            cmbFields.ValueMember = "Fieldname";
            cmbFields.DisplayMember = "Caption";
        }

        #region Setfont
        /// <summary>
        /// Overload that uses the application-wide default size from GlobalSettings.
        /// </summary>
        public void SetFont(string fontname)
        {
            SetFont(fontname, GlobalSettings.WinFormsDefaultFontSize);
        }
        /// <summary>
        /// Builds a new font for each combo and text editor and for each combo's drop-down list
        /// with FontHelper, using the given name and size.
        /// </summary>
        public void SetFont(string fontname, float fontsize)
        {
            cmbFields.Font = FontHelper.GetFontFromFont(cmbFields.Font, fontname, fontsize);
            cmbFields.Properties.AppearanceDropDown.Font = FontHelper.GetFontFromFont(cmbFields.Properties.AppearanceDropDown.Font, fontname, fontsize);
            cmbCompare.Font = FontHelper.GetFontFromFont(cmbCompare.Font, fontname, fontsize);
            cmbCompare.Properties.AppearanceDropDown.Font = FontHelper.GetFontFromFont(cmbCompare.Properties.AppearanceDropDown.Font, fontname, fontsize);
            cmbContent.Font = FontHelper.GetFontFromFont(cmbContent.Font, fontname, fontsize);
            cmbContent.Properties.AppearanceDropDown.Font = FontHelper.GetFontFromFont(cmbContent.Properties.AppearanceDropDown.Font, fontname, fontsize);
            cmbContent2.Font = FontHelper.GetFontFromFont(cmbContent2.Font, fontname, fontsize);
            cmbContent2.Properties.AppearanceDropDown.Font = FontHelper.GetFontFromFont(cmbContent2.Properties.AppearanceDropDown.Font, fontname, fontsize);
            txtContent.Font = FontHelper.GetFontFromFont(txtContent.Font, fontname, fontsize);
            txtContentTo.Font = FontHelper.GetFontFromFont(txtContentTo.Font, fontname, fontsize);
        }
        #endregion

        /// <summary>
        /// Refills the comparator list for the current field according to its raw type code, and in
        /// some branches also switches which value editor is visible. If no field is selected, it
        /// does nothing. Any exception is swallowed, which can leave the list partly filled.
        /// </summary>
        private void ComboCompareFill()
        {
            try
            {
                SelectItem it = this.SelectedItem;
                if (it != null)
                {
                    // Clearing first means the list never keeps comparators from a previously
                    // selected field.
                    cmbCompare.Properties.Items.Clear();
                    switch (it.TypeCode)
                    {
                        // For type code 1 only "=" is offered, and the value is picked from a
                        // two-entry list. Index 1 preselects the second entry, "Nein".
                        case 1:                    // Bool
                            cmbCompare.Properties.Items.Add(Comparetext(enuComparators.Equal));
                            txtContent.Visible = false;
                            cmbContent.Visible = true;
                            cmbContent2.Visible = false;
                            cmbContent.Properties.Items.Clear();
                            cmbContent.Properties.Items.Add("Ja");
                            cmbContent.Properties.Items.Add("Nein");
                            // This overrides any list that SetupControls assigned through
                            // DataSource, because the Items were just replaced with the two fixed
                            // strings.
                            cmbContent.SelectedIndex = 1;
                            break;
                        case 7:
                        case 8:
                        case 9:
                        case 10:
                        case 11:
                        case 12:
                        case 13:
                        case 14:
                            // For type codes 7 to 14, a field with PossibleValues switches to the
                            // multi-choice list, but only if cmbContent is not already showing. It
                            // then gets only Enthält and Enthält nicht, which SqlWhere turns into
                            // IN and NOT IN.
                            if (it.PossibleValues != null && !cmbContent.Visible)
                            {
                                txtContent.Visible = false;
                                cmbContent2.Visible = true;
                                cmbContent.Visible = false;
                                cmbContent2.DataBaseType = this.DatabaseType;
                                AssignContent2Values(it);
                                cmbCompare.Properties.Items.Add(this.Comparetext(enuComparators.Contains));
                                cmbCompare.Properties.Items.Add(this.Comparetext(enuComparators.ContainsNot));
                            }
                            else
                            {
                                cmbContent2.Visible = false;
                                // Otherwise the single list shows only if SetupControls gave it a
                                // data source. The six ordering comparators follow. Von-Bis is
                                // offered only when no list is shown, so a type-8 field without a
                                // list gets seven entries.
                                cmbContent.Visible = (cmbContent.DataSource != null);
                                cmbCompare.Properties.Items.Add(this.Comparetext(enuComparators.Equal));
                                cmbCompare.Properties.Items.Add(this.Comparetext(enuComparators.NotEqual));
                                cmbCompare.Properties.Items.Add(this.Comparetext(enuComparators.IsBigger));
                                cmbCompare.Properties.Items.Add(this.Comparetext(enuComparators.IsBiggerOrEqual));
                                cmbCompare.Properties.Items.Add(this.Comparetext(enuComparators.IsLess));
                                cmbCompare.Properties.Items.Add(this.Comparetext(enuComparators.IsLessOrEqual));
                                if (!cmbContent.Visible)
                                {
                                    cmbCompare.Properties.Items.Add(this.Comparetext(enuComparators.IsBetween));
                                }
                            }
                            break;
                        // Date and time codes never use a value list here. Both list editors are
                        // hidden, so the check for Von-Bis below always passes and the range
                        // choice is always offered.
                        case 16:                   // 16=Date
                        case 27:                   // 27=Date/Time
                        case 25:                   // 25 Time
                        case 26:
                        case 29:                   // 29 Zeitspanne
                            cmbContent2.Visible = false;
                            cmbContent.Visible = false;
                            cmbCompare.Properties.Items.Add(this.Comparetext(enuComparators.Equal));
                            cmbCompare.Properties.Items.Add(this.Comparetext(enuComparators.IsBigger));
                            cmbCompare.Properties.Items.Add(this.Comparetext(enuComparators.IsBiggerOrEqual));
                            cmbCompare.Properties.Items.Add(this.Comparetext(enuComparators.IsLess));
                            cmbCompare.Properties.Items.Add(this.Comparetext(enuComparators.IsLessOrEqual));
                            if (!cmbContent.Visible)
                            {
                                cmbCompare.Properties.Items.Add(this.Comparetext(enuComparators.IsBetween));
                            }
                            break;
                        default:
                            // Every other type code follows the same rule as above for
                            // PossibleValues. Without a list, it gets the text comparators: =, <>,
                            // Beginnt mit, Enthält, Enthält nicht and Von-Bis.
                            if (it.PossibleValues != null && !cmbContent.Visible)
                            {
                                txtContent.Visible = false;
                                cmbContent2.Visible = true;
                                cmbContent.Visible = false;
                                cmbContent2.DataBaseType = this.DatabaseType;
                                AssignContent2Values(it);
                                cmbCompare.Properties.Items.Add(Comparetext(enuComparators.Contains));
                                cmbCompare.Properties.Items.Add(Comparetext(enuComparators.ContainsNot));
                            }
                            else
                            {
                                cmbContent2.Visible = false;
                                cmbContent.Visible = false;
                                cmbCompare.Properties.Items.Add(Comparetext(enuComparators.Equal));
                                cmbCompare.Properties.Items.Add(Comparetext(enuComparators.NotEqual));
                                cmbCompare.Properties.Items.Add(Comparetext(enuComparators.BeginsWith));
                                cmbCompare.Properties.Items.Add(Comparetext(enuComparators.Contains));
                                cmbCompare.Properties.Items.Add(Comparetext(enuComparators.ContainsNot));
                                if (!cmbContent.Visible)
                                {
                                    cmbCompare.Properties.Items.Add(Comparetext(enuComparators.IsBetween));
                                }
                            }
                            break;
                    }
                    // The first offered comparator becomes the current one, which is "=" in every
                    // branch except the multi-choice one, where it is Enthält.
                    cmbCompare.SelectedIndex = 0;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Binds the multi-choice list to the field's PossibleValues. The item's Caption and
        /// Fieldname are used as the display and value column names. CheckCorrectValueMember then
        /// switches the value column to the part after a dot when the full name is not a column.
        /// </summary>
        private void AssignContent2Values(SelectItem item)
        {
            try
            {
                cmbContent2.DisplayMember = item.Caption;
                cmbContent2.ValueMember = item.Fieldname;
                cmbContent2.DataSource = item.PossibleValues;
                cmbContent2.TypeCode = item.TypeCode;
                // This must run after DataSource is assigned, because it looks up the columns of
                // the assigned DataTable.
                CheckCorrectValueMember(item);
                cmbContent2.Refresh();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Selects the first cmbFields entry whose caption matches the caption of the given item.
        /// If nothing matches, the selection stays as it was. DataSource has to be an ArrayList of
        /// SelectItem, otherwise the cast throws, and a null item throws as well.
        /// </summary>
        public void SetSelectedItem(SelectItem item)
        {
            for (int n = 0; n < ((System.Collections.ArrayList)cmbFields.DataSource).Count; n++)
            {
                if ((((System.Collections.ArrayList)cmbFields.DataSource)[n] as SelectItem).Caption == item.Caption)
                {
                    cmbFields.SelectedIndex = n;
                    break;
                }
            }
        }

        /// <summary>
        /// Gives the text shown in cmbCompare for each comparator. SelectedComparator and
        /// DefaultComparator compare against these same strings, so every text must stay unique for
        /// the round trip to work.
        /// </summary>
        public string Comparetext(enuComparators Comparator)
        {
            switch (Comparator)
            {
                case enuComparators.Equal:
                    return "=";
                case enuComparators.BeginsWith:
                    return "Beginnt mit";
                case enuComparators.Contains:
                    return "Enthält";
                case enuComparators.ContainsNot:
                    return "Enthält nicht";
                case enuComparators.NotEqual:
                    return "<>";
                case enuComparators.IsBigger:
                    return ">";
                case enuComparators.IsBiggerOrEqual:
                    return ">=";
                case enuComparators.IsLess:
                    return "<";
                case enuComparators.IsLessOrEqual:
                    return "<=";
                case enuComparators.IsBetween:
                    return "Von-Bis";
            }
            // Reached only for values outside the ten defined comparators, because every alias
            // maps onto one of the cases above.
            return "?";
        }

        /// <summary>
        /// Disposes the designer component container, if there is one, before the base control
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The field selector spans the top row, and the comparator sits at the
        /// left of the second row. All value editors share the position 78,25 with width 200, so
        /// the visibility logic decides which one shows. Changing the field selection calls
        /// cmbFields_SelectedValueChanged, and changing the comparator calls
        /// cmbCompare_SelectedValueChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmbFields = new SDSelectComboBox();
            this.cmbCompare = new SDSelectComboBox();
            this.txtContent = new DevExpress.XtraEditors.TextEdit();
            this.cmbContent = new SDSelectComboBox();
            this.txtContentTo = new DevExpress.XtraEditors.TextEdit();
            this.datContent = new DevExpress.XtraEditors.DateEdit();
            this.datContentTo = new DevExpress.XtraEditors.DateEdit();
            this.cmbContent2 = new Controls.IO.SDCheckedComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFields.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCompare.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbContent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContentTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datContent.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datContent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datContentTo.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datContentTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbContent2.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbFields
            // 
            this.cmbFields.DataField = "";
            this.cmbFields.DataSource = null;
            this.cmbFields.DisplayMember = "";
            this.cmbFields.Location = new System.Drawing.Point(1, 1);
            this.cmbFields.MaxLength = 0;
            this.cmbFields.Name = "cmbFields";
            this.cmbFields.Properties.Appearance.Options.UseFont = true;
            this.cmbFields.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbFields.ReadOnly = false;
            this.cmbFields.Size = new System.Drawing.Size(278, 20);
            this.cmbFields.TabIndex = 3;
            this.cmbFields.TypeCode = 0;
            this.cmbFields.ValueMember = "";
            this.cmbFields.SelectedIndexChanged += new System.EventHandler(this.cmbFields_SelectedValueChanged);
            // 
            // cmbCompare
            // 
            this.cmbCompare.DataField = "";
            this.cmbCompare.DataSource = null;
            this.cmbCompare.DisplayMember = "";
            this.cmbCompare.Location = new System.Drawing.Point(1, 25);
            this.cmbCompare.MaxLength = 0;
            this.cmbCompare.Name = "cmbCompare";
            this.cmbCompare.Properties.Appearance.Options.UseFont = true;
            this.cmbCompare.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbCompare.ReadOnly = false;
            this.cmbCompare.Size = new System.Drawing.Size(75, 20);
            this.cmbCompare.TabIndex = 4;
            this.cmbCompare.TypeCode = 0;
            this.cmbCompare.ValueMember = "";
            this.cmbCompare.SelectedValueChanged += new System.EventHandler(this.cmbCompare_SelectedValueChanged);
            // 
            // txtContent
            // 
            this.txtContent.Location = new System.Drawing.Point(78, 25);
            this.txtContent.Name = "txtContent";
            this.txtContent.Properties.Appearance.Options.UseFont = true;
            this.txtContent.Size = new System.Drawing.Size(200, 20);
            this.txtContent.TabIndex = 0;
            // 
            // cmbContent
            // 
            this.cmbContent.DataField = "";
            this.cmbContent.DataSource = null;
            this.cmbContent.DisplayMember = "Caption";
            this.cmbContent.Location = new System.Drawing.Point(78, 25);
            this.cmbContent.MaxLength = 0;
            this.cmbContent.Name = "cmbContent";
            this.cmbContent.Properties.Appearance.Options.UseFont = true;
            this.cmbContent.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbContent.ReadOnly = false;
            this.cmbContent.Size = new System.Drawing.Size(200, 20);
            this.cmbContent.TabIndex = 1;
            this.cmbContent.TypeCode = 0;
            this.cmbContent.ValueMember = "ID";
            this.cmbContent.Visible = false;
            // 
            // txtContentTo
            // 
            this.txtContentTo.Location = new System.Drawing.Point(78, 25);
            this.txtContentTo.Name = "txtContentTo";
            this.txtContentTo.Properties.Appearance.Options.UseFont = true;
            this.txtContentTo.Size = new System.Drawing.Size(200, 20);
            this.txtContentTo.TabIndex = 2;
            // 
            // datContent
            // 
            this.datContent.EditValue = null;
            this.datContent.Location = new System.Drawing.Point(78, 25);
            this.datContent.Name = "datContent";
            this.datContent.Properties.Appearance.Options.UseFont = true;
            this.datContent.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.datContent.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.datContent.Size = new System.Drawing.Size(200, 20);
            this.datContent.TabIndex = 3;
            // 
            // datContentTo
            // 
            this.datContentTo.EditValue = null;
            this.datContentTo.Location = new System.Drawing.Point(78, 25);
            this.datContentTo.Name = "datContentTo";
            this.datContentTo.Properties.Appearance.Options.UseFont = true;
            this.datContentTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.datContentTo.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.datContentTo.Size = new System.Drawing.Size(200, 20);
            this.datContentTo.TabIndex = 3;
            // 
            // cmbContent2
            // 
            this.cmbContent2.DataBaseType = DataHandler.SupportedDatabases.MsSql;
            this.cmbContent2.DataField = "";
            this.cmbContent2.DataSource = null;
            this.cmbContent2.DisplayMember = "Caption";
            this.cmbContent2.FormatString = "";
            this.cmbContent2.Location = new System.Drawing.Point(78, 25);
            this.cmbContent2.Name = "cmbContent2";
            this.cmbContent2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbContent2.Properties.DisplayMember = "Caption";
            this.cmbContent2.Properties.ValueMember = "ID";
            this.cmbContent2.ReadOnly = false;
            this.cmbContent2.Size = new System.Drawing.Size(200, 20);
            this.cmbContent2.TabIndex = 5;
            this.cmbContent2.TypeCode = 0;
            this.cmbContent2.UseParentFont = true;
            this.cmbContent2.ValueMember = "ID";
            this.cmbContent2.ValuePraefix = "";
            this.cmbContent2.Visible = false;
            // 
            // SDSelect
            // 
            this.Controls.Add(this.cmbContent2);
            this.Controls.Add(this.cmbCompare);
            this.Controls.Add(this.cmbFields);
            this.Controls.Add(this.txtContentTo);
            this.Controls.Add(this.cmbContent);
            this.Controls.Add(this.txtContent);
            this.Controls.Add(this.datContentTo);
            this.Controls.Add(this.datContent);
            this.Margin = new System.Windows.Forms.Padding(1);
            this.Name = "SDSelect";
            this.Size = new System.Drawing.Size(280, 48);
            this.Resize += new System.EventHandler(this.SDSelect_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.cmbFields.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCompare.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbContent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContentTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datContent.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datContent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datContentTo.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datContentTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbContent2.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Runs when a different field is picked. It sets the editors up for that field, places
        /// them, and moves the focus to the editor the user will type in.
        /// </summary>
        private void cmbFields_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                this.SetupControls();
                this.ArrangeControls();
                // The focus order matches the priority that Text uses: the single list, then the
                // multi-choice list, then the text box, and the date editor last.
                if (cmbContent.Visible)
                {
                    cmbContent.Focus();
                }
                else if (cmbContent2.Visible)
                {
                    cmbContent2.Focus();
                }
                else if (txtContent.Visible)
                {
                    txtContent.Focus();
                }
                else
                {
                    datContent.Focus();
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Chooses the value editor for the current field and then refills the comparators. A Bool
        /// or Integer field with PossibleValues uses cmbContent, other types with PossibleValues
        /// use cmbContent2, date and time types use datContent, and everything else uses
        /// txtContent.
        /// </summary>
        private void SetupControls()
        {
            try
            {
                SelectItem item = this.SelectedItem;
                bool isdate = false;
                if (item != null)
                {
                    // Both sources are reset first, so a list from the previous field can never
                    // decide visibility for the new one.
                    cmbContent.DataSource = null;
                    cmbContent2.DataSource = null;
                    // A null PossibleValues leaves the chosen list without a source, so that list
                    // stays hidden below.
                    switch (DataHandler.CInt2SDType(item.TypeCode))
                    {
                        case DataTypes.enuSDTypeCodes.Bool:
                        case DataTypes.enuSDTypeCodes.Integer:
                            cmbContent.DataSource = item.PossibleValues;
                            cmbContent.TypeCode = item.TypeCode;
                            break;
                        default:
                            cmbContent2.DataSource = item.PossibleValues;
                            cmbContent2.TypeCode = item.TypeCode;
                            break;
                    }
                    // Date, DateTime, Time and TimeSpan count as date-like here and in
                    // cmbCompare_SelectedValueChanged.
                    switch (DataHandler.CInt2SDType(item.TypeCode))
                    {
                        case DataTypes.enuSDTypeCodes.Date:
                        case DataTypes.enuSDTypeCodes.DateTime:
                        case DataTypes.enuSDTypeCodes.Time:
                        case DataTypes.enuSDTypeCodes.TimeSpan:
                            isdate = true;
                            break;
                    }
                }
                // Visibility follows directly from whether a source was assigned. Every other
                // editor is hidden before the type decides which one comes back.
                cmbContent.Visible = (cmbContent.DataSource != null);
                cmbContent2.Visible = (cmbContent2.DataSource != null);
                txtContentTo.Visible = false;
                txtContent.Visible = false;
                datContent.Visible = false;
                datContentTo.Visible = false;
                // A date field shows its date editor unless the single list is showing. The
                // multi-choice list is not checked here, so a date field with PossibleValues can
                // show both.
                if (isdate)
                {
                    datContent.Visible = !cmbContent.Visible;
                }
                else
                {
                    if (cmbContent.Visible || cmbContent2.Visible)
                    {
                        txtContent.Visible = false;
                    }
                    else
                    {
                        txtContent.Visible = true;
                    }
                }
                // This must come after the visibility step, because ComboCompareFill reads
                // cmbContent.Visible to decide which comparators to offer.
                ComboCompareFill();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs when a comparator is picked. Von-Bis shows a pair of editors, date or text, and any
        /// other comparator shows a single one, after which ArrangeControls splits or widens them.
        /// </summary>
        private void cmbCompare_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Both date editors are hidden first, and the code below turns back on only those
                // the comparator needs.
                datContent.Visible = false;
                datContentTo.Visible = false;
                bool isdate = false;
                SelectItem item = this.SelectedItem;
                if (item != null)
                {
                    switch (DataHandler.CInt2SDType(item.TypeCode))
                    {
                        case DataTypes.enuSDTypeCodes.Date:
                        case DataTypes.enuSDTypeCodes.DateTime:
                        case DataTypes.enuSDTypeCodes.Time:
                        case DataTypes.enuSDTypeCodes.TimeSpan:
                            isdate = true;
                            break;
                    }
                }
                // SelectedComparator returns IsBetween for any text it does not recognise, so an
                // empty comparator text also takes this branch.
                if (this.SelectedComparator == enuComparators.IsBetween)
                {
                    if (isdate)
                    {
                        datContent.Visible = true;
                        datContentTo.Visible = true;
                        txtContent.Visible = false;
                        txtContentTo.Visible = false;
                    }
                    else
                    {
                        // For a non-date range, txtContent is shown even if a list editor is
                        // visible, because the list editors are not hidden here.
                        txtContent.Visible = true;
                        txtContentTo.Visible = true;
                    }
                }
                else
                {
                    // For a single value, the date case restores datContent. The non-date case
                    // only hides the second text box, which leaves the first editor's visibility
                    // as SetupControls set it.
                    if (isdate)
                    {
                        datContent.Visible = true;
                        txtContent.Visible = false;
                        txtContentTo.Visible = false;
                    }
                    else
                    {
                        txtContentTo.Visible = false;
                    }
                }
                // Layout depends on which pair of editors is now visible, so it has to run after
                // the visibility changes above.
                ArrangeControls();
            }
            catch
            {

            }

        }

        /// <summary>
        /// Sets the control's height to two rows, moves every child except the field selector onto
        /// the second row, and sizes the visible value editor or pair. Example with a field
        /// selector 20 high and no padding: height 20*2+0+2 = 42 and second row top 20+0+2 = 22.
        /// </summary>
        private void ArrangeControls()
        {
            try
            {
                int border = 2;
                // The border of 2 pixels is added once to the total height and once to the second
                // row's top.
                this.Height = (cmbFields.Height * 2) + ((Padding.Vertical) + border);
                for (int n = 0; n < base.Controls.Count; n++)
                {
                    if (base.Controls[n].Name != cmbFields.Name)
                    {
                        // Children are matched by Name, so this relies on every child having a
                        // distinct Name.
                        base.Controls[n].Top = cmbFields.Height + Padding.Top + border;
                    }
                }
                // A pair shares the width to the right of the comparator. With a 278-wide field
                // selector, a 75-wide comparator and no padding, the first box gets (278-75-0-2)/2
                // = 100, which is 201/2 in integer division. The second box starts at 78+100 = 178
                // and is 278-178 = 100 wide.
                if (txtContent.Visible && txtContentTo.Visible)
                {
                    txtContent.Width = ((cmbFields.Width - cmbCompare.Width - (Padding.Horizontal)) - border) / 2;
                    txtContentTo.Left = txtContent.Left + txtContent.Width;
                    txtContentTo.Width = (cmbFields.Width - txtContentTo.Left);
                }
                else if (datContent.Visible && datContentTo.Visible)
                {
                    datContent.Width = ((cmbFields.Width - cmbCompare.Width - (Padding.Horizontal)) - border) / 2;
                    datContentTo.Left = datContent.Left + datContent.Width;
                    datContentTo.Width = (cmbFields.Width - datContentTo.Left);
                }
                else
                {
                    // A single editor stretches from its own left edge to the field selector's
                    // width. For the designer values that is 278-78 = 200.
                    if (cmbContent.Visible)
                    {
                        cmbContent.Width = cmbFields.Width - cmbContent.Left;
                    }
                    else if (cmbContent2.Visible)
                    {
                        cmbContent2.Width = cmbFields.Width - cmbContent2.Left;
                    }
                    else if (txtContent.Visible)
                    {
                        txtContent.Width = cmbFields.Width - txtContent.Left;
                    }
                    else
                    {
                        datContent.Width = cmbFields.Width - datContent.Left;
                    }
                }
            }
            catch
            {
            }
        }

        //---------------------------------------------------
        // Properties
        // --------------------------------------------------
        #region Properties

        public System.Windows.Forms.BorderStyle BorderStyle
        {
            get
            {
                return mBorderStyle;
            }
            set
            {
                // The value is only stored, and Invalidate requests a repaint.
                mBorderStyle = value;
                base.Invalidate();
            }
        }

        /// <summary>
        /// Read by ComboCompareFill and SqlWhere. Set it before a field is selected so the
        /// multi-choice list gets the right database kind.
        /// </summary>
        public DataHandler.SupportedDatabases DatabaseType
        {
            get { return mDatabaseType; }
            set { mDatabaseType = value; }
        }
        /// <summary>
        /// Gives the list of fields to the field selector. SetSelectedItem, DefaultItem and the
        /// caption lookup in SelectedItem cast it to an ArrayList of SelectItem objects.
        /// </summary>
        public object DataSource
        {
            get
            {
                return cmbFields.DataSource;
            }
            set
            {
                cmbFields.DataSource = value;
            }
        }

        // Combo Box 1

        public string DisplayMember
        {
            // Display and value column names of the single-choice value list. The designer
            // defaults are "Caption" and "ID".
            get
            {
                return cmbContent.DisplayMember;
            }
            set
            {
                cmbContent.DisplayMember = value;
            }
        }
        public string ValueMember
        {
            get
            {
                return cmbContent.ValueMember;
            }
            set
            {
                cmbContent.ValueMember = value;
            }
        }

        // Combo Box2 - CheckedComboBox
        public string DisplayMember2
        {
            // Display column name of the multi-choice list. AssignContent2Values overwrites it
            // with the field's Caption whenever ComboCompareFill switches to that list.
            get
            {
                return cmbContent2.DisplayMember;
            }
            set
            {
                cmbContent2.DisplayMember = value;
            }
        }
        /// <summary>
        /// Value column name of the multi-choice list. AssignContent2Values and
        /// CheckCorrectValueMember overwrite it from the field's Fieldname.
        /// </summary>
        public string ValueMember2
        {
            get
            {
                return cmbContent2.ValueMember;
            }
            set
            {
                cmbContent2.ValueMember = value;
            }
        }

        /// <summary>
        /// Stored only here, and read when the layout is first built and when the parent's font
        /// changes.
        /// </summary>
        [System.ComponentModel.Description("get/set Use Fornt From Parent - default true")]
        public bool UseParentFont
        {
            get { return mbUseParentFont; }
            set { mbUseParentFont = value; }
        }

        /// <summary>
        /// Returns a new list of the child controls whose Visible is true, in their order in
        /// Controls. WinForms reports Visible as false while this control or one of its parents is
        /// hidden, so the list is empty then.
        /// </summary>
        public List<System.Windows.Forms.Control> VisibleControls
        {
            get
            {
                List<System.Windows.Forms.Control> controls = new List<System.Windows.Forms.Control>();
                foreach (System.Windows.Forms.Control ctl in this.Controls)
                {
                    if (ctl.Visible) { controls.Add(ctl); }
                }
                return controls;
            }
        }
        /// <summary>
        /// Returns the multi-choice list only while it is shown, and null otherwise.
        /// </summary>
        public Controls.IO.SDCheckedComboBox CheckedComboBox
        {
            get
            {
                if (cmbContent2.Visible) { return cmbContent2; }
                return null;
            }
        }
        /// <summary>
        /// Write-only. It selects the field whose Fieldname equals the value and rebuilds the
        /// editors for it. If no field matches, nothing changes.
        /// </summary>
        public string DefaultItem
        {
            set
            {
                for (int n = 0; n < cmbFields.Properties.Items.Count; n++)
                {
                    // Items can be plain caption strings or SelectItem objects. For strings, the
                    // SelectItem is taken from the DataSource list at the same index, so both
                    // lists must be in the same order.
                    switch (cmbFields.Properties.Items[n].GetType().Name)
                    {
                        case "String":
                            string val = cmbFields.Properties.Items[n].ToString();
                            SelectItem si1 = ((System.Collections.ArrayList)cmbFields.DataSource)[n] as SelectItem;
                            // The loop does not stop at a match, so if Fieldnames repeat, the last
                            // matching entry wins and SetupControls runs once for each match.
                            if (si1.Fieldname == value)
                            {
                                cmbFields.Focus();
                                cmbFields.SelectedItem = si1.Caption;
                                SetupControls();
                            }
                            break;
                        case "SelectItem":
                            SelectItem si2 = cmbFields.Properties.Items[n] as SelectItem;
                            if (si2.Fieldname == value)
                            {
                                cmbFields.Focus();
                                cmbFields.SelectedItem = si2;
                                SetupControls();
                            }
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Write-only. It puts a value into whichever editor is visible, using the same priority as
        /// the Text property, and falls back to the date editor when none of the others shows. Set
        /// DefaultItem and DefaultComparator first so the right editor is visible.
        /// </summary>
        public string DefaultValue
        {
            set
            {
                if (cmbContent.Visible)
                {
                    // A list without a data source takes the raw text. A bound list is searched
                    // for an item whose value matches.
                    if (cmbContent.DataSource == null)
                    {
                        cmbContent.Text = value;
                    }
                    else
                    {
                        ComboContentLocate(value);
                    }
                }
                else if (cmbContent2.Visible)
                {
                    if (cmbContent2.DataSource == null)
                    {
                        cmbContent2.Text = value;
                    }
                    else
                    {
                        ComboContent2Locate(value);
                    }
                }
                else if (txtContent.Visible)
                {
                    txtContent.Text = value;
                }
                else
                {
                    SetDateTimeValue(datContent, value);
                }
            }
        }

        /// <summary>
        /// Selects the single-list item whose value equals val, comparing both as strings through
        /// DataHandler.CString. It does this by stepping SelectedIndex through the items and
        /// reading SelectedValue each time.
        /// </summary>
        private void ComboContentLocate(object val)
        {
            try
            {
                // Starting at -1 means that an empty list ends with no selection.
                cmbContent.SelectedIndex = -1;
                // If nothing matches, the loop ends with the last item selected. For values 3, 5,
                // 7 and a target of 9, index 2 stays selected.
                for (int n = 0; n < cmbContent.Properties.Items.Count; n++)
                {
                    cmbContent.SelectedIndex = n;
                    if (DataHandler.CString(cmbContent.SelectedValue) == DataHandler.CString(val))
                    {
                        break;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Checks the first item of the multi-choice list whose Value equals val or whose
        /// Description equals val's string form. All previous checks are cleared first, so only one
        /// item can end up checked.
        /// </summary>
        private void ComboContent2Locate(object val)
        {
            try
            {
                cmbContent2.DeselectAll();
                if (cmbContent2.DataSource != null)
                {
                    if (cmbContent2.Properties.Items.Count > 0)
                    {
                        for (int n = 0; n < cmbContent2.Properties.Items.Count; n++)
                        {
                            // A null val makes ToString throw, and the catch below ends the search
                            // with nothing checked.
                            if (cmbContent2.Properties.Items[n].Value == val
                                ||
                                    cmbContent2.Properties.Items[n].Description == val.ToString())
                            {
                                cmbContent2.Properties.Items[n].CheckState = System.Windows.Forms.CheckState.Checked;
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Write-only end value for a range. It goes to the second date editor when that is visible
        /// and to the second text box in every other case, even when that box is hidden.
        /// </summary>
        public string DefaultValueTo
        {
            set
            {
                if (datContentTo.Visible)
                {
                    SetDateTimeValue(datContentTo, value);
                }
                else
                {
                    txtContentTo.Text = value;
                }
            }
        }

        /// <summary>
        /// Write-only. It selects the comparator whose text equals Comparetext of the value. If the
        /// current field does not offer that comparator, the selection does not change. Set it
        /// after DefaultItem, because choosing a field refills the list and resets it to the first
        /// entry.
        /// </summary>
        public enuComparators DefaultComparator
        {
            set
            {
                for (int n = 0; n < cmbCompare.Properties.Items.Count; n++)
                {
                    if (cmbCompare.Properties.Items[n].ToString() == Comparetext(value))
                    {
                        cmbCompare.SelectedIndex = n;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Turns the displayed comparator text back into the enum by comparing it against
        /// Comparetext for nine of the ten comparators.
        /// </summary>
        public enuComparators SelectedComparator
        {
            get
            {
                if (cmbCompare.Text == Comparetext(enuComparators.BeginsWith))
                {
                    return enuComparators.BeginsWith;
                }
                else if (cmbCompare.Text == Comparetext(enuComparators.Contains))
                {
                    return enuComparators.Contains;
                }
                else if (cmbCompare.Text == Comparetext(enuComparators.Equal))
                {
                    return enuComparators.Equal;
                }
                else if (cmbCompare.Text == Comparetext(enuComparators.IsBigger))
                {
                    return enuComparators.IsBigger;
                }
                else if (cmbCompare.Text == Comparetext(enuComparators.IsBiggerOrEqual))
                {
                    return enuComparators.IsBiggerOrEqual;
                }
                else if (cmbCompare.Text == Comparetext(enuComparators.IsLess))
                {
                    return enuComparators.IsLess;
                }
                else if (cmbCompare.Text == Comparetext(enuComparators.IsLessOrEqual))
                {
                    return enuComparators.IsLessOrEqual;
                }
                else if (cmbCompare.Text == Comparetext(enuComparators.ContainsNot))
                {
                    return enuComparators.ContainsNot;
                }
                else if (cmbCompare.Text == Comparetext(enuComparators.NotEqual))
                {
                    return enuComparators.NotEqual;
                }
                // IsBetween is the fallback. "Von-Bis" lands here, but so do empty text and any
                // text that is not in the table, for example "?".
                return enuComparators.IsBetween;
            }
        }
        /// <summary>
        /// The SelectItem behind the field selector, or null when the selector has no selected
        /// value.
        /// </summary>
        public SelectItem SelectedItem
        {
            get
            {
                if (cmbFields.SelectedValue == null)
                {
                    return null;
                }
                else
                {
                    SelectItem si = null;
                    // When the items are caption strings, the matching SelectItem is found in the
                    // DataSource list by caption. The loop does not stop, so the last entry with
                    // that caption wins, and if no caption matches the result is null.
                    switch (cmbFields.SelectedItem.GetType().Name)
                    {
                        case "String":
                            string val = cmbFields.SelectedItem.ToString();
                            for (int n = 0; n < ((System.Collections.ArrayList)cmbFields.DataSource).Count; n++)
                            {
                                SelectItem si1 = ((System.Collections.ArrayList)cmbFields.DataSource)[n] as SelectItem;
                                if (si1.Caption == val)
                                {
                                    si = si1;
                                }
                            }
                            break;
                        default:
                            si = (SelectItem)cmbFields.SelectedItem;
                            break;
                    }
                    return si;
                }
            }
        }

        /// <summary>
        /// Builds one condition of the form "&lt;field expression&gt; &lt;operator&gt;
        /// &lt;value&gt;" for the current field, comparator and value text. It returns an empty
        /// string when no field is selected or the Fieldname is empty. The value is formatted by
        /// DataHandler.CSqlVal for the field's type and the database kind.
        /// </summary>
        public string SqlWhere
        {
            get
            {
                string SQL = "";
                SelectItem curItem = this.SelectedItem;
                // Example: field "Amount", comparator =, Text "5" gives "Amount = " followed by
                // CSqlVal of "5".
                if (curItem != null && curItem.Fieldname.Length > 0)
                {
                    // Without UseIsNull the bare field name is compared. With it,
                    // DataHandler.IsNullCondition wraps the field with a replacement for NULL that
                    // depends on the type.
                    if (curItem.UseIsNull == false)
                    {
                        SQL = curItem.Fieldname; ;
                    }
                    else
                    {
                        string rep = "";
                        // Number types get "0", date and time types get "NULL", and all other
                        // types get an empty SQL string literal as the replacement.
                        switch (DataHandler.CInt2SDType(curItem.TypeCode))         // Combo Box mit Zahlen als ID
                        {
                            case DataTypes.enuSDTypeCodes.Integer:
                            case DataTypes.enuSDTypeCodes.Long:
                            case DataTypes.enuSDTypeCodes.Currency:
                            case DataTypes.enuSDTypeCodes.Single:
                            case DataTypes.enuSDTypeCodes.Double:
                            case DataTypes.enuSDTypeCodes.Byte:
                            case DataTypes.enuSDTypeCodes.Short:
                                rep = "0";
                                break;
                            case DataTypes.enuSDTypeCodes.Date:
                            case DataTypes.enuSDTypeCodes.DateTime:
                            case DataTypes.enuSDTypeCodes.Time:
                            case DataTypes.enuSDTypeCodes.TimeSpan:
                                rep = "NULL";
                                break;
                            default:
                                rep = "''";
                                break;
                        }
                        SQL = DataHandler.IsNullCondition(curItem.Fieldname, rep, this.DatabaseType);
                    }
                    switch (this.SelectedComparator)
                    {
                        case enuComparators.BeginsWith:
                            // The pattern comes from the visible editor's Text, with % appended,
                            // so "Ab" matches every value that starts with Ab.
                            SQL = SQL + " LIKE " + DataHandler.CSqlVal(this.Text + "%", DataHandler.CInt2SDType(curItem.TypeCode) , this.DatabaseType);
                            break;
                        case enuComparators.Contains:
                            if (cmbContent2.Visible)
                            {
                                CheckCorrectValueMember(curItem);
                                // With the multi-choice list, the list builds the IN part itself.
                                // CheckCorrectValueMember runs first so that the value column
                                // matches the DataTable.
                                SQL += cmbContent2.SqlInString(curItem.UseIsNull);

                            }
                            else
                            {
                                SQL = SQL + " LIKE " + DataHandler.CSqlVal("%" + this.Text + "%", DataHandler.CInt2SDType(curItem.TypeCode), this.DatabaseType);
                            }
                            break;
                        case enuComparators.ContainsNot:
                            if (cmbContent2.Visible)
                            {
                                CheckCorrectValueMember(curItem);
                                // String.Replace changes every occurrence of " IN " in the
                                // fragment, not only the first one.
                                SQL += cmbContent2.SqlInString(curItem.UseIsNull).Replace(" IN ", " NOT IN ");
                            }
                            else
                            {
                                SQL = SQL + " NOT LIKE " + DataHandler.CSqlVal("%" + this.Text + "%", DataHandler.CInt2SDType(curItem.TypeCode), this.DatabaseType);
                            }
                            break;
                        case enuComparators.Equal:
                            SQL = SQL + " = " + DataHandler.CSqlVal(this.Text, DataHandler.CInt2SDType(curItem.TypeCode), this.DatabaseType);
                            break;
                        case enuComparators.NotEqual:
                            SQL = SQL + " <> " + DataHandler.CSqlVal(this.Text, DataHandler.CInt2SDType(curItem.TypeCode), this.DatabaseType);
                            break;
                        case enuComparators.IsBigger:
                            SQL = SQL + " > " + DataHandler.CSqlVal(this.Text, DataHandler.CInt2SDType(curItem.TypeCode), this.DatabaseType);
                            break;
                        case enuComparators.IsBiggerOrEqual:
                            SQL = SQL + " >= " + DataHandler.CSqlVal(this.Text, DataHandler.CInt2SDType(curItem.TypeCode), this.DatabaseType);
                            break;
                        case enuComparators.IsLess:
                            SQL = SQL + " < " + DataHandler.CSqlVal(this.Text, DataHandler.CInt2SDType(curItem.TypeCode), this.DatabaseType);
                            break;
                        case enuComparators.IsLessOrEqual:
                            SQL = SQL + " <= " + DataHandler.CSqlVal(this.Text, DataHandler.CInt2SDType(curItem.TypeCode), this.DatabaseType);
                            break;
                        case enuComparators.IsBetween:
                            // The start value comes from Text and the end value from TextTo. An
                            // empty TextTo is passed to CSqlVal unchanged.
                            SQL = SQL + " BETWEEN " + DataHandler.CSqlVal(this.Text, DataHandler.CInt2SDType(curItem.TypeCode), DatabaseType);
                            // For date-like types, the end value is cut to its date part and given
                            // the time 23:59:59, so rows from any time on the last day are
                            // included.
                            if (DataHandler.CInt2SDType(curItem.TypeCode) == DataTypes.enuSDTypeCodes.Date ||
                                DataHandler.CInt2SDType(curItem.TypeCode) == DataTypes.enuSDTypeCodes.DateTime ||
                                DataHandler.CInt2SDType(curItem.TypeCode) == DataTypes.enuSDTypeCodes.Time ||
                                DataHandler.CInt2SDType(curItem.TypeCode) == DataTypes.enuSDTypeCodes.TimeSpan)
                            {
                                var toDate = this.TextTo;
                                if (!string.IsNullOrEmpty(toDate))
                                {
                                    toDate = DataHandler.CDateOnly(toDate).ToShortDateString() + " 23:59:59";
                                }
                                SQL = SQL + " AND " + DataHandler.CSqlVal(toDate
                                    , DataHandler.CInt2SDType(curItem.TypeCode), this.DatabaseType);
                            }
                            else
                            {
                                SQL = SQL + " AND " + DataHandler.CSqlVal(this.TextTo, DataHandler.CInt2SDType(curItem.TypeCode), this.DatabaseType);
                            }
                            break;
                    }
                }
                return SQL;
            }
        }
        /// <summary>
        /// When the field name is not a column of the multi-choice list's DataTable, it uses the
        /// part after the first dot instead, if that is a column. For example "T.Name" becomes
        /// "Name", and "a.b.c" becomes "b".
        /// </summary>
        private void CheckCorrectValueMember(SelectItem item)
        {
            try
            {
                // If DataSource is not a DataTable, the cast throws, and the catch leaves
                // ValueMember unchanged.
                if (((DataTable)cmbContent2.DataSource).Columns.Contains(item.Fieldname) == false)
           {
               if (item.Fieldname.Contains("."))
               {
                   string correctValue = item.Fieldname.Split('.')[1];
                   if (((DataTable)cmbContent2.DataSource).Columns.Contains(correctValue))
                   {
                       cmbContent2.ValueMember = correctValue;
                   }
               }
           }
            }
            catch { }
        }
        
        /// <summary>
        /// The value of the editor that is in use, chosen by visibility in this order: single list,
        /// multi-choice list, text box, and the date editor as the fallback. SqlWhere and
        /// DisplayText read this property.
        /// </summary>
        public override string Text
        {
            get
            {
                if (cmbContent.Visible)
                {
                    if (cmbContent.DataSource != null && cmbContent.SelectedIndex != -1)
                    {
                        return DataHandler.CString(cmbContent.SelectedValue);
                    }
                    else
                    {
                        return cmbContent.Text;
                    }
                }
                else if (cmbContent2.Visible)
                {
                    // For the multi-choice list this is the SQL string the list produces itself,
                    // not what the user sees.
                    return cmbContent2.GetSqlString;
                }
                else if (txtContent.Visible)
                {
                    return txtContent.Text;
                }
                else
                {
                    // EditValue, when present, gives the date's full ToString form. Only an empty
                    // editor falls back to its typed Text.
                    if (datContent.EditValue != null)
                    {

                        return datContent.EditValue.ToString();
                    }
                    else
                    {
                        return datContent.Text;
                    }
                }
            }
            // Writes to the editor in use, with the same priority as the getter. The multi-choice
            // list is cleared before the text is applied, so earlier checks do not remain.
            set
            {
                if (cmbContent.Visible)
                {
                    cmbContent.Text = value;
                }
                else if (cmbContent2.Visible)
                {
                    cmbContent2.DeselectAll();
                    cmbContent2.SelectedText = value;
                    cmbContent2.Text = value;
                }
                else if (txtContent.Visible)
                {
                    txtContent.Text = value;
                }
                else
                {
                    SetDateTimeValue(datContent, value);
                }
            }
        }
        /// <summary>
        /// Like Text, but a value that DataHandler.IsDate accepts is shown as a short date without
        /// its time part.
        /// </summary>
        public string DisplayText
        {
            get
            {
                string val = Text;
                // This also shortens values from date-like fields that have a time, so the time
                // part is not displayed.
                if (DataHandler.IsDate(val))
                { val = DataHandler.CDateOnly(val).ToShortDateString(); }
                return val;
            }
        }
        public string DisplayTextTo
        {
            get
            {
                string val = TextTo;
                if (DataHandler.IsDate(val))
                { val = DataHandler.CDateOnly(val).ToShortDateString(); }
                return val;
            }
        }
        /// <summary>
        /// End value of a range. It comes from the second text box, then from the second date
        /// editor, and is empty when neither is shown, which happens for every comparator except
        /// Von-Bis.
        /// </summary>
        public string TextTo
        {
            get
            {
                if (txtContentTo.Visible)
                {
                    return txtContentTo.Text;
                }
                else if (datContentTo.Visible)
                {
                    if (datContentTo.EditValue != null)
                    {
                        return datContentTo.EditValue.ToString();
                    }
                    else
                    {
                        return datContentTo.Text;
                    }
                }
                // An empty end value also reaches SqlWhere this way and is passed to CSqlVal as it
                // is.
                return "";
            }
            // The setter falls back to the second date editor whenever the second text box is
            // hidden, whether or not the date editor is visible.
            set
            {
                if (txtContentTo.Visible)
                {
                    txtContentTo.Text = value;
                }
                else
                {
                    SetDateTimeValue(datContentTo, value);
                }
            }
        }
        #endregion

        #region Events

        // *******************************************************************
        // Events 
        // *******************************************************************

        protected override void InitLayout()
        {
            base.InitLayout();
            // A new Font is built from the parent's family, size and style, which happens only
            // once a parent exists.
            if (this.Parent != null && mbUseParentFont)
            {
                this.Font = new System.Drawing.Font(this.Parent.Font.FontFamily, Parent.Font.Size, this.Parent.Font.Style);
            }
            ArrangeControls();
        }

        /// <summary>
        /// Keeps following the parent's font after the first layout when UseParentFont is set, and
        /// then lays the editors out again from their current sizes.
        /// </summary>
        protected override void OnParentFontChanged(EventArgs e)
        {
            base.OnParentFontChanged(e);
            if (this.mbUseParentFont)
            {
                this.Font = new System.Drawing.Font(this.Parent.Font.FontFamily, Parent.Font.Size, this.Parent.Font.Style);
            }
            ArrangeControls();
        }

        // TextEdit KeyDown

        private void txtContentTo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // The key is marked handled even when nobody subscribes, and it is then passed on with
            // this control as the sender.
            e.Handled = true;
            if (this.TextContent_KeyDown != null)
            {
                this.TextContent_KeyDown(this, e);
            }
        }

        /// <summary>
        /// Same forwarding as for the second text box, so subscribers cannot tell which of the two
        /// boxes raised the key.
        /// </summary>
        private void txtContent_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            e.Handled = true;
            if (this.TextContent_KeyDown != null)
            {
                this.TextContent_KeyDown(this, e);
            }
        }
        #endregion
        /// <summary>
        /// Puts a value into a date editor. Null clears it, a value that DataHandler.IsDate accepts
        /// sets Text, EditValue and DateTime, and any other value leaves the editor unchanged.
        /// </summary>
        private void SetDateTimeValue(DevExpress.XtraEditors.DateEdit ctlX, object value)
        {
            try
            {
                // A non-null value that is not a date is ignored silently rather than clearing the
                // editor.
                if (value != null)
                {
                    if (DataHandler.IsDate(value))
                    {
                        ctlX.Text = value.ToString();
                        ctlX.EditValue = DataHandler.CDate(value);
                        ctlX.DateTime = DataHandler.CDate(value);
                    }
                }
                else
                {
                    // For null, EditValue is set to null and Text is emptied.
                    ctlX.EditValue = value;
                    ctlX.Text = "";
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Every resize of the control recalculates the row widths through ResizeControl.
        /// </summary>
        private void SDSelect_Resize(object sender, EventArgs e)
        {
            this.ResizeControl();
        }

        /// <summary>
        /// Stretches the field selector across the width inside the padding, aligns the comparator
        /// with it, and then lays out the second row.
        /// </summary>
        public void ResizeControl()
        {
            try
            {
                this.cmbFields.Left = this.Padding.Left;
                // With Width 280 and no padding, the field selector becomes 280 wide, and a single
                // value editor at left 78 becomes 202 wide.
                this.cmbFields.Width = this.Width - this.Padding.Horizontal;
                this.cmbCompare.Left = cmbFields.Left;
            }
            catch
            {
            }
            // This runs outside the try, so the second row is arranged even if the sizing above
            // throws.
            this.ArrangeControls();
        }
    }
}
