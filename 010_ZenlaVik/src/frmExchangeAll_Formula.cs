/*
 * A dialog that edits the formula settings of one ParamString item, namely a type from 0 to 3
 * picked in the radio group and a formula text for a target column. On load, DisplaySelectedItem
 * copies the stored values into the controls, and SetupCombos then shows the help text and input
 * box for the chosen type. PosSave test-evaluates conditions and formulas before writing
 * FormulaType, Formula and Caption back into the item, while the delete button clears them
 * instead. Only those two paths set mOkClicked, and Item exposes the edited object.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ZenlaVik
{
    public class frmExchangeAll_Formula : DevExpress.XtraEditors.XtraForm
    {
        #region general variables
        /// <summary>
        /// Settings object used for form placement, exception logging and message display.
        /// </summary>
        private AppSettings mclsAppSettings;
        /// <summary>
        /// The item is changed in place; it is read for FormulaType, Formula, TargetColumnName,
        /// TargetColumnType and SourceColumnName, and written for FormulaType, Formula and Caption.
        /// </summary>
        private ZallaFen.ParamString psSelectedItem;

        /// <summary>
        /// Set to true only by a successful PosSave or by the delete button; cancel leaves it
        /// false.
        /// </summary>
        public bool mOkClicked;
        /// <summary>
        /// Stays false while the Load handler runs, so index changes made during loading do not
        /// clear the formula box.
        /// </summary>
        private bool boFormLoaded;
        #endregion

        private DevExpress.XtraEditors.PanelControl pnlSelectFields;
        private DevExpress.XtraEditors.PanelControl pnlInfo;
        private DevExpress.XtraEditors.SimpleButton btnCheck;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.RadioGroup grpFormulaType;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.PanelControl panelCalculation;
        private ZallaFen.Controls.IO.SDTextBox txtFieldName;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private ZallaFen.Controls.IO.SDTextBox txtFormula;
        private DevExpress.XtraEditors.LabelControl lblBecomes;
        private ZallaFen.Controls.IO.SDMultiLineTextBox txtHelp;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Field which we want to fill
        /// </summary>
        public ZallaFen.ParamString Item
        {
            get { return psSelectedItem; }
            set { psSelectedItem = value; }
        }

        /// <summary>
        /// The usual constructor...
        /// </summary>
        /// <param name="clsX"></param>
        /// <param name="SelectedItem"></param>
        public frmExchangeAll_Formula(AppSettings clsX, ZallaFen.ParamString SelectedItem)
        {
            // SetFormValues runs before the controls are created and SetupForm after; the item is
            // stored last and is first read in the Load handler.
            mclsAppSettings = clsX;
            mclsAppSettings.SetFormValues(this);

            InitializeComponent();
            mclsAppSettings.SetupForm(this);

            psSelectedItem = SelectedItem;
        }

        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
        }

        /// <summary>
        /// The usual cleanup...
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // SetIniFormValues runs on every Dispose call, whatever the value of disposing.
            mclsAppSettings.SetIniFormValues(this); 
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            this.pnlSelectFields = new DevExpress.XtraEditors.PanelControl();
            this.txtHelp = new ZallaFen.Controls.IO.SDMultiLineTextBox();
            this.panelCalculation = new DevExpress.XtraEditors.PanelControl();
            this.txtFormula = new ZallaFen.Controls.IO.SDTextBox();
            this.txtFieldName = new ZallaFen.Controls.IO.SDTextBox();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lblBecomes = new DevExpress.XtraEditors.LabelControl();
            this.grpFormulaType = new DevExpress.XtraEditors.RadioGroup();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.pnlInfo = new DevExpress.XtraEditors.PanelControl();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSelectFields)).BeginInit();
            this.pnlSelectFields.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtHelp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCalculation)).BeginInit();
            this.panelCalculation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFormula.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFieldName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFormulaType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlInfo)).BeginInit();
            this.pnlInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSelectFields
            // 
            this.pnlSelectFields.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSelectFields.Controls.Add(this.txtHelp);
            this.pnlSelectFields.Controls.Add(this.panelCalculation);
            this.pnlSelectFields.Controls.Add(this.grpFormulaType);
            this.pnlSelectFields.Location = new System.Drawing.Point(0, 4);
            this.pnlSelectFields.Name = "pnlSelectFields";
            this.pnlSelectFields.Size = new System.Drawing.Size(304, 170);
            this.pnlSelectFields.TabIndex = 0;
            // 
            // txtHelp
            // 
            this.txtHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtHelp.AutoScrollBar = false;
            this.txtHelp.DataField = "";
            this.txtHelp.Location = new System.Drawing.Point(12, 114);
            this.txtHelp.MaxLength = 0;
            this.txtHelp.Name = "txtHelp";
            this.txtHelp.Properties.Appearance.Options.UseFont = true;
            this.txtHelp.Properties.NullValuePromptAlwaysVisible = false;
            this.txtHelp.Properties.ReadOnly = true;
            this.txtHelp.Size = new System.Drawing.Size(283, 47);
            this.txtHelp.TabIndex = 15;
            this.txtHelp.TypeCode = 0;
            // 
            // panelCalculation
            // 
            this.panelCalculation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelCalculation.Controls.Add(this.txtFormula);
            this.panelCalculation.Controls.Add(this.txtFieldName);
            this.panelCalculation.Controls.Add(this.labelControl1);
            this.panelCalculation.Controls.Add(this.lblBecomes);
            this.panelCalculation.Location = new System.Drawing.Point(125, 16);
            this.panelCalculation.Name = "panelCalculation";
            this.panelCalculation.Size = new System.Drawing.Size(172, 87);
            this.panelCalculation.TabIndex = 14;
            // 
            // txtFormula
            // 
            this.txtFormula.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFormula.DataField = "";
            this.txtFormula.Location = new System.Drawing.Point(66, 35);
            this.txtFormula.MaxLength = 0;
            this.txtFormula.Name = "txtFormula";
            this.txtFormula.Properties.Appearance.Options.UseFont = true;
            this.txtFormula.Properties.NullValuePromptAlwaysVisible = false;
            this.txtFormula.Size = new System.Drawing.Size(95, 21);
            this.txtFormula.TabIndex = 3;
            this.txtFormula.TypeCode = 0;
            // 
            // txtFieldName
            // 
            this.txtFieldName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFieldName.DataField = "";
            this.txtFieldName.Enabled = false;
            this.txtFieldName.Location = new System.Drawing.Point(66, 9);
            this.txtFieldName.MaxLength = 0;
            this.txtFieldName.Name = "txtFieldName";
            this.txtFieldName.Properties.Appearance.Options.UseFont = true;
            this.txtFieldName.Properties.NullValuePromptAlwaysVisible = false;
            this.txtFieldName.Properties.ReadOnly = true;
            this.txtFieldName.Size = new System.Drawing.Size(95, 21);
            this.txtFieldName.TabIndex = 1;
            this.txtFieldName.TypeCode = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(7, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(48, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Feldwert";
            // 
            // lblBecomes
            // 
            this.lblBecomes.Appearance.Options.UseFont = true;
            this.lblBecomes.Location = new System.Drawing.Point(7, 38);
            this.lblBecomes.Name = "lblBecomes";
            this.lblBecomes.Size = new System.Drawing.Size(39, 14);
            this.lblBecomes.TabIndex = 4;
            this.lblBecomes.Text = "wird zu";
            // 
            // grpFormulaType
            // 
            this.grpFormulaType.Location = new System.Drawing.Point(12, 14);
            this.grpFormulaType.Name = "grpFormulaType";
            this.grpFormulaType.Properties.Appearance.Options.UseFont = true;
            this.grpFormulaType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Keine"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Bedingung"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Formel"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(3, "Konstante")});
            this.grpFormulaType.Size = new System.Drawing.Size(95, 89);
            this.grpFormulaType.TabIndex = 13;
            this.grpFormulaType.SelectedIndexChanged += new System.EventHandler(this.grpFormulaType_SelectedIndexChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(259, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Abbrechen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnCancel.SuperTip = superToolTip1;
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.Location = new System.Drawing.Point(213, 7);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Übernehmen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnCheck.SuperTip = superToolTip2;
            this.btnCheck.TabIndex = 13;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // pnlInfo
            // 
            this.pnlInfo.Controls.Add(this.btnDelete);
            this.pnlInfo.Controls.Add(this.btnCancel);
            this.pnlInfo.Controls.Add(this.btnCheck);
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlInfo.Location = new System.Drawing.Point(0, 180);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(306, 52);
            this.pnlInfo.TabIndex = 25;
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(78, 7);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem3.Text = "Formel löschen";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnDelete.SuperTip = superToolTip3;
            this.btnDelete.TabIndex = 14;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // frmExchangeAll_Formula
            // 
            this.ClientSize = new System.Drawing.Size(306, 232);
            this.Controls.Add(this.pnlInfo);
            this.Controls.Add(this.pnlSelectFields);
            this.KeyPreview = true;
            this.Name = "frmExchangeAll_Formula";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Formel";
            this.Load += new System.EventHandler(this.frmExchangeAll_Formula_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmExchangeAll_Formula_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmExchangeAll_Formula_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pnlSelectFields)).EndInit();
            this.pnlSelectFields.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtHelp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCalculation)).EndInit();
            this.panelCalculation.ResumeLayout(false);
            this.panelCalculation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFormula.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFieldName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFormulaType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlInfo)).EndInit();
            this.pnlInfo.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region own procedures
        /// <summary>
        /// An empty FormulaType, as written by the delete button, selects index 0; any exception is
        /// swallowed, which can leave the controls partly filled.
        /// </summary>
        private void DisplaySelectedItem()
        {
            try
            {
                if (psSelectedItem.GetValue("FormulaType").ToString() != "")
                {
                    // For example, a stored "2" selects the third radio item.
                    grpFormulaType.SelectedIndex = ZallaFen.DataHandler.CInt(psSelectedItem.GetValue("FormulaType"));
                }
                else
                {
                    grpFormulaType.SelectedIndex = 0;
                }
                txtFieldName.Text = psSelectedItem.GetValue("TargetColumnName").ToString();
                txtFormula.Text = psSelectedItem.GetValue("Formula").ToString();
            }
            catch { }
        }

        /// <summary>
        /// Resets the label to hidden and the formula box to visible, then builds the help text for
        /// the selected index; index 0, or any other value such as -1, hides the formula box and
        /// leaves the help empty.
        /// </summary>
        private void SetupCombos()
        {
            try
            {
                lblBecomes.Visible = false;
                txtFormula.Visible = true;
                string strHelp = "";
                switch (grpFormulaType.SelectedIndex)
                {
                    case 1: //Condition
                        strHelp += "Anwendung:" + Environment.NewLine;
                        strHelp += "Eine Bedingung wird mit Schlüsselwort WENN oder CASE eröffnet.";
                        strHelp += "Eine Bedingung besteht immer aus 2 Argumenten, die durch ein ; getrennt sind.";
                        strHelp += Environment.NewLine + "Beispiel:   ";
                        strHelp += "WENN(7;2) --> Wenn der Feldwert den Wert 7 hat, dann wird er ersetzt durch 2";
                        strHelp += Environment.NewLine + "Es sind mehrere Bedingungen möglich. Mittels & verbinden.";
                        strHelp += Environment.NewLine + "Beispiel:   WENN(\"A\";2) & WENN(5;7) & WENN(\"Auto\";\"Mercedes\") ";
                        break;
                    case 2: //Formula
                        strHelp += "Anwendung:" + Environment.NewLine;
                        strHelp += "Berechnungsformel für das Feld hinterlegen (nur bei numerischen Feldern). ";
                        strHelp += "Feldwert wird durch X als Variable ersetzt.";
                        strHelp += Environment.NewLine + "Beispiel:    ";
                        strHelp += "X*0,85  --> Feldwert wird immer mit 0,85 multipliziert";
                        strHelp += Environment.NewLine + "Auch komplexe Berechnungen möglich. Klammersetzung möglich.";
                        strHelp += Environment.NewLine + "Beispiel:   (123-(15*X):200) ";
                        break;
                    case 3:  //Constant, use as it is entered
                        // The label is shown only for constants.
                        lblBecomes.Visible = true;
                        strHelp += "Anwendung:" + Environment.NewLine;
                        strHelp += "Konstante im Wert eintragen. Feldwert wird immer mit diesem Wert befüllt.";
                        strHelp += Environment.NewLine + "Beispiel:   0001  --> Feldwert erhält immer den Wert 0001";
                        break;
                    default:
                        txtFormula.Visible = false;
                        break;
                }

                txtHelp.Text = strHelp;
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.HandleException(exc, ZallaFen.ExHandler.enuExHandling.Protocol);
            }
        }

        /// <summary>
        /// FormulaType is written before validation, so it is already updated even when a later
        /// exception makes this return false.
        /// </summary>
        private bool PosSave()
        {
            try
            {
                psSelectedItem.SetValue("FormulaType", grpFormulaType.SelectedIndex);

                string strFormula = txtFormula.Text;
                switch (grpFormulaType.SelectedIndex)
                {
                    case 1:           //Condition
                        // Only the trial evaluation matters here; any exception it throws is
                        // caught below and reported.
                        var conditionResult = new ZallaFen.ConditionalFormula(strFormula).Evaluation;
                        break;
                    case 2:          //Formula
                        // Commas become dots, so "X*0,85" is saved as "X*0.85".
                        strFormula = strFormula.Replace(",", ".");
                        // Every X is replaced by 5 for a trial run typed by the target column,
                        // e.g. "5*0.85" through EvaluateToDouble; column types not listed are not
                        // tested.
                        switch (psSelectedItem.GetValue("TargetColumnType").ToString())
                        {
                            case "System.Boolean":
                                ZallaFen.Evaluator.EvaluateToBool(strFormula.Replace("X", "5"));
                                break;
                            case "System.Int32":
                                ZallaFen.Evaluator.EvaluateToInteger(strFormula.Replace("X", "5"));
                                break;
                            case "System.Double":
                                ZallaFen.Evaluator.EvaluateToDouble(strFormula.Replace("X", "5"));
                                break;
                            case "System.String":
                                ZallaFen.Evaluator.EvaluateToString(strFormula.Replace("X", "5"));
                                break;
                        }
                        break;
                }
                // Conditions and constants are saved exactly as typed.
                psSelectedItem.SetValue("Formula", strFormula);

                // With source "A", target "B", type 2 and formula "X*0.85", Caption becomes "A ->
                // B - Formel 2: X*0.85"; an empty formula leaves Caption unchanged.
                if (!string.IsNullOrEmpty(strFormula))
                {
                    psSelectedItem.SetValue("Caption", psSelectedItem.GetValue("SourceColumnName").ToString() + " -> " +
                                        psSelectedItem.GetValue("TargetColumnName").ToString().ToString() + " - Formel " +
                                        grpFormulaType.SelectedIndex + ": " + strFormula);
                }

                mOkClicked = true;
                return true;
            }
            catch (Exception exc)
            {
                // The exception text is appended to the message, and returning false keeps the
                // dialog open.
                mclsAppSettings.DisplayMessage("Es befindet sich ein Fehler in der Formel/Bedingung!" + Environment.NewLine + exc.Message);
                return false;
            }
        }
        #endregion

        #region events

        #region window
        /// <summary>
        /// The stored values are shown before SetupCombos so the help matches the stored type, and
        /// boFormLoaded is set only afterwards.
        /// </summary>
        private void frmExchangeAll_Formula_Load(object sender, EventArgs e)
        {
            try
            {
                DisplaySelectedItem();
                SetupCombos();
                boFormLoaded = true;
                mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.HandleException(exc, ZallaFen.ExHandler.enuExHandling.Protocol);
            }
        }
        #endregion

        private void btnCheck_Click(object sender, EventArgs e)
        {
            // The dialog closes only when PosSave succeeds.
            if (PosSave())
            { Close(); }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Refreshes the help text and visibility, then clears the formula box when the user
        /// switches type after loading.
        /// </summary>
        private void grpFormulaType_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetupCombos();
            if (boFormLoaded)
            {
                txtFormula.Text = "";
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // The empty FormulaType maps back to index 0 in DisplaySelectedItem, and the caption
            // loses its formula part.
            psSelectedItem.SetValue("Formula", "");
            psSelectedItem.SetValue("FormulaType", "");
            psSelectedItem.SetValue("Caption", psSelectedItem.GetValue("SourceColumnName").ToString() + " -> " +
                                psSelectedItem.GetValue("TargetColumnName").ToString().ToString());
            // Setting this marks the cleared item as a result, just as a successful save does.
            mOkClicked = true;
            Close();
        }

        /// <summary>
        /// Because KeyPreview is on, the form sees keys first; Escape and Return are only marked as
        /// handled.
        /// </summary>
        private void frmExchangeAll_Formula_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                { e.Handled = true; }
                if (e.KeyCode == Keys.Return)
                { e.Handled = true; }
            }
            catch { }
        }

        private void frmExchangeAll_Formula_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Opens the named help topic and marks the request handled.
            AppRoutines.DisplayHelp(this, "Universalschnittstelle .htm");
            hlpevent.Handled = true;
        }
        #endregion
    }
}
