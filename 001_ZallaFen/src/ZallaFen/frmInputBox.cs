/*
 * Shows a modal single-line input dialog. The static Show overloads build the form, fill prompt,
 * title and default text, optionally place it at a screen position and attach a validator. They
 * return an InputBoxResult whose OK is true and whose Text is set only when the dialog ends with
 * OK. The validator is called from the text box's Validating event with an InputBoxValidatingArgs,
 * and when it sets Cancel, its Message is shown by the error provider. One overload swaps the text
 * box for a drop-down list bound to a DataTable and copies the selected value into the hidden text
 * box, so the same validator path applies.
 */
using System;
using System.Resources;
using System.Windows.Forms;

namespace ZallaFen
{
	/// <summary>
	/// Summary description for frmInputBox.
	/// </summary>
    public class frmInputBox : DevExpress.XtraEditors.XtraForm
    {
        protected DevExpress.XtraEditors.SimpleButton buttonOK;
        protected DevExpress.XtraEditors.SimpleButton buttonCancel;
        protected DevExpress.XtraEditors.LabelControl labelPrompt;
        protected DevExpress.XtraEditors.TextEdit textBoxText;
        protected ErrorProvider errorProviderText;

        System.ComponentModel.IContainer components;
        /// <summary>
        /// Set by Show before ShowDialog; null means no check.
        /// </summary>
        InputBoxValidatingHandler _validator = null;


        //--------------------------------------------------
        // Hide the Default Constructor
        //--------------------------------------------------
        private frmInputBox()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        //--------------------------------------------------
        // Clean up any resources being used.               
        //--------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sizes, texts and error-provider settings come from the form's resource file. OK and
        /// Cancel carry DialogResult values and serve as the form's accept and cancel buttons, and
        /// Cancel does not cause validation.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInputBox));
            this.buttonOK = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.textBoxText = new DevExpress.XtraEditors.TextEdit();
            this.labelPrompt = new DevExpress.XtraEditors.LabelControl();
            this.errorProviderText = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.textBoxText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderText)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.errorProviderText.SetError(this.buttonOK, resources.GetString("buttonOK.Error"));
            this.errorProviderText.SetIconAlignment(this.buttonOK, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonOK.IconAlignment"))));
            this.errorProviderText.SetIconPadding(this.buttonOK, ((int)(resources.GetObject("buttonOK.IconPadding"))));
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.CausesValidation = false;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.errorProviderText.SetError(this.buttonCancel, resources.GetString("buttonCancel.Error"));
            this.errorProviderText.SetIconAlignment(this.buttonCancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonCancel.IconAlignment"))));
            this.errorProviderText.SetIconPadding(this.buttonCancel, ((int)(resources.GetObject("buttonCancel.IconPadding"))));
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // textBoxText
            // 
            resources.ApplyResources(this.textBoxText, "textBoxText");
            this.errorProviderText.SetError(this.textBoxText, resources.GetString("textBoxText.Error"));
            this.errorProviderText.SetIconAlignment(this.textBoxText, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxText.IconAlignment"))));
            this.errorProviderText.SetIconPadding(this.textBoxText, ((int)(resources.GetObject("textBoxText.IconPadding"))));
            this.textBoxText.Name = "textBoxText";
            this.textBoxText.Properties.AccessibleDescription = resources.GetString("textBoxText.Properties.AccessibleDescription");
            this.textBoxText.Properties.AccessibleName = resources.GetString("textBoxText.Properties.AccessibleName");
            this.textBoxText.Properties.AutoHeight = ((bool)(resources.GetObject("textBoxText.Properties.AutoHeight")));
            this.textBoxText.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textBoxText.Properties.Mask.AutoComplete")));
            this.textBoxText.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textBoxText.Properties.Mask.BeepOnError")));
            this.textBoxText.Properties.Mask.EditMask = resources.GetString("textBoxText.Properties.Mask.EditMask");
            this.textBoxText.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textBoxText.Properties.Mask.IgnoreMaskBlank")));
            this.textBoxText.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textBoxText.Properties.Mask.MaskType")));
            this.textBoxText.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textBoxText.Properties.Mask.PlaceHolder")));
            this.textBoxText.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textBoxText.Properties.Mask.SaveLiteral")));
            this.textBoxText.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textBoxText.Properties.Mask.ShowPlaceHolders")));
            this.textBoxText.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textBoxText.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textBoxText.Properties.NullValuePrompt = resources.GetString("textBoxText.Properties.NullValuePrompt");
            this.textBoxText.TextChanged += new System.EventHandler(this.textBoxText_TextChanged);
            this.textBoxText.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxText_Validating);
            // 
            // labelPrompt
            // 
            resources.ApplyResources(this.labelPrompt, "labelPrompt");
            this.errorProviderText.SetError(this.labelPrompt, resources.GetString("labelPrompt.Error"));
            this.errorProviderText.SetIconAlignment(this.labelPrompt, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelPrompt.IconAlignment"))));
            this.errorProviderText.SetIconPadding(this.labelPrompt, ((int)(resources.GetObject("labelPrompt.IconPadding"))));
            this.labelPrompt.Name = "labelPrompt";
            // 
            // errorProviderText
            // 
            this.errorProviderText.ContainerControl = this;
            this.errorProviderText.DataMember = "";
            resources.ApplyResources(this.errorProviderText, "errorProviderText");
            // 
            // frmInputBox
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.labelPrompt);
            this.Controls.Add(this.textBoxText);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.LookAndFeel.SkinName = "Office 2007 Black";
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmInputBox";
            ((System.ComponentModel.ISupportInitialize)(this.textBoxText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderText)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        //--------------------------------------------------
        // Event Handler for Cancel Button Click  
        //--------------------------------------------------
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Without a validator the Validating handler returns at once, so no check can hold the
            // form open while it closes with Cancel.
            Validator = null;
            Close();
        }
        //--------------------------------------------------
        // Event Handler for OK Button Click
        //--------------------------------------------------
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The button's DialogResult is OK, so ShowDialog returns OK after this Close.
            Close();
        }
        //--------------------------------------------------
        // Static Method that creates Dialog then returns   
        // an InputBoxResult                                
        //--------------------------------------------------
        public static InputBoxResult Show(string prompt, string title, string defaultResponse, InputBoxValidatingHandler validator, int xpos, int ypos)
        {
            DialogResult res;
            using (frmInputBox form = new frmInputBox())
            {
                form.labelPrompt.Text = prompt;
                form.Text = title;
                form.textBoxText.Text = defaultResponse;
                // Both coordinates must be 0 or more to place the form. The shorter overloads pass
                // -1 to keep the default start position.
                if (xpos >= 0 && ypos >= 0)
                {
                    form.StartPosition = FormStartPosition.Manual;
                    form.Left = xpos;
                    form.Top = ypos;
                }
                form.Validator = validator;
                res = form.ShowDialog();
                // A new result has OK false and Text null, which is what Cancel or closing the
                // window returns.
                InputBoxResult result = new InputBoxResult();
                if (res == DialogResult.OK)
                {
                    result.Text = form.textBoxText.Text;
                    result.OK = true;
                }
                return result;
            }
        }

        public static InputBoxResult Show(string prompt, string title, string defaultText, InputBoxValidatingHandler validator)
        {
            return Show(prompt, title, defaultText, validator, -1, -1);
        }

        public static InputBoxResult Show(string prompt, string title, string defaultText)
        {
            return Show(prompt, title, defaultText, null, -1, -1);
        }

        // The flags ask for a box of several lines; the box here has one line, so they do not change it.
        public static InputBoxResult Show(string prompt, string title, string defaultText, InputBoxValidatingHandler validator, bool multiLine)
        {
            return Show(prompt, title, defaultText, validator, -1, -1);
        }

        public static InputBoxResult Show(string prompt, string title, string defaultText, InputBoxValidatingHandler validator, int xpos, int ypos, bool multiLine, bool wordWrap)
        {
            return Show(prompt, title, defaultText, validator, xpos, ypos);
        }

        // A choice from the rows of a table (shown by displayMember); the result is the chosen row's valueMember.
        public static InputBoxResult Show(string prompt, string title, string defaultValue, InputBoxValidatingHandler validator, System.Data.DataTable table, string valueMember, string displayMember)
        {
            using (frmInputBox form = new frmInputBox())
            {
                form.labelPrompt.Text = prompt;
                form.Text = title;
                // The combo box takes the text box's bounds, anchoring and tab order. The text box
                // is hidden but kept as the carrier of the selected value.
                ComboBox cmb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Bounds = form.textBoxText.Bounds, Anchor = form.textBoxText.Anchor, TabIndex = form.textBoxText.TabIndex };
                form.textBoxText.Visible = false;
                form.Controls.Add(cmb);
                cmb.DisplayMember = displayMember;
                cmb.ValueMember = valueMember;
                cmb.DataSource = table;
                // The default selection is applied on Load, once the binding is in place. A null
                // default is passed as an empty string.
                form.Load += (o, e) => { cmb.SelectedValue = defaultValue ?? ""; cmb.Focus(); };
                cmb.SelectedIndexChanged += (o, e) => form.textBoxText.Text = Convert.ToString(cmb.SelectedValue);
                // Before validation, the selected value is copied to the hidden text box and its
                // Validating handler is called with the combo box's event args, so a cancelling
                // validator holds the combo box too.
                cmb.Validating += (o, e) => { form.textBoxText.Text = Convert.ToString(cmb.SelectedValue); form.textBoxText_Validating(cmb, e); };
                form.Validator = validator;
                InputBoxResult result = new InputBoxResult();
                // Besides OK, an item must be selected. The returned text is the value member, not
                // the shown text.
                if (form.ShowDialog() == DialogResult.OK && cmb.SelectedIndex >= 0)
                {
                    result.Text = Convert.ToString(cmb.SelectedValue);
                    result.OK = true;
                }
                return result;
            }
        }

        private void textBoxText_TextChanged(object sender, EventArgs e)
        {
            // Any edit clears the previous validation message.
            errorProviderText.SetError(this.textBoxText, "");
        }

        private void textBoxText_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (Validator == null) return;
            InputBoxValidatingArgs args = new InputBoxValidatingArgs();
            args.Text = textBoxText.Text;
            Validator(this, args);
            // Cancelling keeps the focus on the control and shows the message beside the text box.
            // When the validator leaves Cancel false, an earlier message is not cleared here; the
            // next text change clears it.
            if (args.Cancel == true)
            {
                e.Cancel = args.Cancel;
                errorProviderText.SetError(this.textBoxText, args.Message);
            }
        }

        protected InputBoxValidatingHandler Validator
        {
            get
            {
                return _validator;
            }
            set
            {
                _validator = value;
            }
        }
    }

    /// <summary>
    /// OK is false and Text null unless the dialog ended with OK.
    /// </summary>
    public class InputBoxResult
    {
        public bool OK;
        public string Text;
    }

    /// <summary>
    /// Filled for each Validating event: Text carries the input, and the validator sets Cancel and
    /// Message to reject it.
    /// </summary>
    public class InputBoxValidatingArgs : System.EventArgs
    {
        public string Text;
        public string Message;
        public bool Cancel;
    }
}
