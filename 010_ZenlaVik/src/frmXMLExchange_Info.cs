/*
 * Shows a read-only dialog with counts and facts about an XML document, taken from a ParamString,
 * plus a short verdict on whether the document is well formed. The constructor stores the settings
 * object and the data. The caller then sets the three public flags. On Load, DisplayDetails copies
 * ten named values into text boxes, DisplayInformation builds the verdict text from the flags, and
 * every field is made read-only but left enabled. Closing is never cancelled, and Dispose passes
 * the form to the settings object before it releases its components.
 */
using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using ZallaFen;
using DevExpress.Skins.XtraForm;

namespace ZenlaVik
{
    public class frmXMLExchange_Info : DevExpress.XtraEditors.XtraForm
    {
        #region Definitions

        #region Private Definitions

        /// <summary>
        /// Supplied by the caller and used in the constructor and in Dispose; its ExHandler also
        /// shows the exception caught in every try block of this form.
        /// </summary>
        private AppSettings mclsAppSettings;
        /// <summary>
        /// Stays null until the constructor assigns it and is read only by DisplayDetails during
        /// Load.
        /// </summary>
        ParamString psDatas = null;
        /// <summary>
        /// The three flags default to false; if the caller sets none of them, the information memo
        /// stays empty.
        /// </summary>
        bool boIsCorruptXml = false;
        bool boIsXmlDoc = false;
        bool boIsZenlaVikXmlDoc = false;
        #endregion Private Definitions

        #region Controls Definitions

        private DevExpress.XtraEditors.LabelControl lblVersion;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private ZallaFen.Controls.IO.SDTextBox txtVersion;
        private ZallaFen.Controls.IO.SDTextBox txtEncoding;
        private DevExpress.XtraEditors.LabelControl lblEncoding;
        private ZallaFen.Controls.IO.SDTextBox txtElements;
        private DevExpress.XtraEditors.LabelControl lblElements;
        private DevExpress.XtraEditors.GroupControl grpDetails;
        private DevExpress.XtraEditors.LabelControl lblAttributs;
        private ZallaFen.Controls.IO.SDTextBox txtAttributs;
        private DevExpress.XtraEditors.LabelControl lblComments;
        private ZallaFen.Controls.IO.SDTextBox txtComments;
        private DevExpress.XtraEditors.LabelControl lblTextElement;
        private ZallaFen.Controls.IO.SDTextBox txtTextElements;
        private DevExpress.XtraEditors.LabelControl lblWhiteSpaces;
        private ZallaFen.Controls.IO.SDTextBox txtWhiteSpaces;
        private DevExpress.XtraEditors.LabelControl lblDocument;
        private ZallaFen.Controls.IO.SDTextBox txtDocument;
        private DevExpress.XtraEditors.LabelControl lblDeclarations;
        private ZallaFen.Controls.IO.SDTextBox txtDeclaration;
        private DevExpress.XtraEditors.LabelControl lblProcessInstruction;
        private ZallaFen.Controls.IO.SDTextBox txtProcessInstructions;
        private DevExpress.XtraEditors.LabelControl lblInfos;
        private ZallaFen.Controls.IO.SDMultiLineTextBox memInfos;
        #endregion Controls Definitions

        private System.ComponentModel.IContainer components;



        #endregion Definitions

        #region Constructors


        /// <summary>
        /// Callers must set IsXMLDoc, IsZenlaVikXMLDoc and IsCorruptXMLFile after construction and
        /// before the form is shown, because the Load handler reads them once. Changing them later
        /// does not update the text.
        /// </summary>
        public frmXMLExchange_Info(AppSettings clsX, ParamString ps)
        {
            // Required for Windows Form Designer support
            mclsAppSettings = clsX; mclsAppSettings.SetFormValues(this);

            InitializeComponent();

            // Called only after InitializeComponent has created the controls, whereas
            // SetFormValues above runs before any control exists.
            mclsAppSettings.SetupForm(this);

            // The data is only stored here; nothing reads it until the Load event fires.
            this.Datas = ps;
        }
        #endregion Constructors

        #region Properties

        public bool IsCorruptXMLFile
        {
            get { return boIsCorruptXml; }
            set { boIsCorruptXml = value; }
        }

        public bool IsXMLDoc
        {
            get { return boIsXmlDoc; }
            set { boIsXmlDoc = value; }
        }

        public bool IsZenlaVikXMLDoc
        {
            get { return boIsZenlaVikXmlDoc; }
            set { boIsZenlaVikXmlDoc = value; }
        }

        /// <summary>
        /// Private wrapper over psDatas, set only by the constructor.
        /// </summary>
        private ZallaFen.ParamString Datas
        {
            get { return psDatas; }
            set { psDatas = value; }
        }

        #endregion Properties


        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblVersion = new DevExpress.XtraEditors.LabelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.lblInfos = new DevExpress.XtraEditors.LabelControl();
            this.memInfos = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.grpDetails = new DevExpress.XtraEditors.GroupControl();
            this.lblProcessInstruction = new DevExpress.XtraEditors.LabelControl();
            this.txtProcessInstructions = new ZallaFen.Controls.IO.SDTextBox();
            this.lblDeclarations = new DevExpress.XtraEditors.LabelControl();
            this.txtDeclaration = new ZallaFen.Controls.IO.SDTextBox();
            this.lblDocument = new DevExpress.XtraEditors.LabelControl();
            this.txtDocument = new ZallaFen.Controls.IO.SDTextBox();
            this.lblWhiteSpaces = new DevExpress.XtraEditors.LabelControl();
            this.txtWhiteSpaces = new ZallaFen.Controls.IO.SDTextBox();
            this.lblComments = new DevExpress.XtraEditors.LabelControl();
            this.txtComments = new ZallaFen.Controls.IO.SDTextBox();
            this.lblTextElement = new DevExpress.XtraEditors.LabelControl();
            this.txtTextElements = new ZallaFen.Controls.IO.SDTextBox();
            this.lblAttributs = new DevExpress.XtraEditors.LabelControl();
            this.txtAttributs = new ZallaFen.Controls.IO.SDTextBox();
            this.lblElements = new DevExpress.XtraEditors.LabelControl();
            this.txtElements = new ZallaFen.Controls.IO.SDTextBox();
            this.txtEncoding = new ZallaFen.Controls.IO.SDTextBox();
            this.lblEncoding = new DevExpress.XtraEditors.LabelControl();
            this.txtVersion = new ZallaFen.Controls.IO.SDTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memInfos.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDetails)).BeginInit();
            this.grpDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtProcessInstructions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDeclaration.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDocument.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWhiteSpaces.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtComments.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTextElements.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAttributs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtElements.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEncoding.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVersion.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblVersion
            // 
            this.lblVersion.Appearance.Options.UseFont = true;
            this.lblVersion.Location = new System.Drawing.Point(14, 12);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(35, 13);
            this.lblVersion.TabIndex = 0;
            this.lblVersion.Text = "Version";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.lblInfos);
            this.panelControl1.Controls.Add(this.memInfos);
            this.panelControl1.Controls.Add(this.grpDetails);
            this.panelControl1.Controls.Add(this.txtEncoding);
            this.panelControl1.Controls.Add(this.lblEncoding);
            this.panelControl1.Controls.Add(this.txtVersion);
            this.panelControl1.Controls.Add(this.lblVersion);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(303, 351);
            this.panelControl1.TabIndex = 1;
            // 
            // lblInfos
            // 
            this.lblInfos.Appearance.Options.UseFont = true;
            this.lblInfos.Location = new System.Drawing.Point(15, 59);
            this.lblInfos.Name = "lblInfos";
            this.lblInfos.Size = new System.Drawing.Size(68, 13);
            this.lblInfos.TabIndex = 8;
            this.lblInfos.Text = "Informationen";
            // 
            // memInfos
            // 
            this.memInfos.AutoScrollBar = false;
            this.memInfos.DataField = "";
            this.memInfos.Location = new System.Drawing.Point(12, 78);
            this.memInfos.MaxLength = 0;
            this.memInfos.Name = "memInfos";
            this.memInfos.Properties.NullValuePromptAlwaysVisible = false;
            this.memInfos.Size = new System.Drawing.Size(279, 51);
            this.memInfos.TabIndex = 7;
            this.memInfos.TypeCode = 0;
            this.memInfos.UseParentFont = true;
            // 
            // grpDetails
            // 
            this.grpDetails.AppearanceCaption.Options.UseFont = true;
            this.grpDetails.AppearanceCaption.Options.UseTextOptions = true;
            this.grpDetails.AppearanceCaption.TextOptions.HAlignment = HorzAlignment.Center;
            this.grpDetails.Controls.Add(this.lblProcessInstruction);
            this.grpDetails.Controls.Add(this.txtProcessInstructions);
            this.grpDetails.Controls.Add(this.lblDeclarations);
            this.grpDetails.Controls.Add(this.txtDeclaration);
            this.grpDetails.Controls.Add(this.lblDocument);
            this.grpDetails.Controls.Add(this.txtDocument);
            this.grpDetails.Controls.Add(this.lblWhiteSpaces);
            this.grpDetails.Controls.Add(this.txtWhiteSpaces);
            this.grpDetails.Controls.Add(this.lblComments);
            this.grpDetails.Controls.Add(this.txtComments);
            this.grpDetails.Controls.Add(this.lblTextElement);
            this.grpDetails.Controls.Add(this.txtTextElements);
            this.grpDetails.Controls.Add(this.lblAttributs);
            this.grpDetails.Controls.Add(this.txtAttributs);
            this.grpDetails.Controls.Add(this.lblElements);
            this.grpDetails.Controls.Add(this.txtElements);
            this.grpDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grpDetails.Location = new System.Drawing.Point(2, 135);
            this.grpDetails.Name = "grpDetails";
            this.grpDetails.Size = new System.Drawing.Size(299, 214);
            this.grpDetails.TabIndex = 6;
            this.grpDetails.Text = "Details";
            // 
            // lblProcessInstruction
            // 
            this.lblProcessInstruction.Appearance.Options.UseFont = true;
            this.lblProcessInstruction.Location = new System.Drawing.Point(182, 167);
            this.lblProcessInstruction.Name = "lblProcessInstruction";
            this.lblProcessInstruction.Size = new System.Drawing.Size(91, 13);
            this.lblProcessInstruction.TabIndex = 18;
            this.lblProcessInstruction.Text = "Verarbeitungsanw.";
            // 
            // txtProcessInstructions
            // 
            this.txtProcessInstructions.DataField = "";
            this.txtProcessInstructions.Location = new System.Drawing.Point(181, 186);
            this.txtProcessInstructions.MaxLength = 0;
            this.txtProcessInstructions.Name = "txtProcessInstructions";
            this.txtProcessInstructions.Properties.NullValuePromptAlwaysVisible = false;
            this.txtProcessInstructions.Size = new System.Drawing.Size(102, 20);
            this.txtProcessInstructions.TabIndex = 19;
            this.txtProcessInstructions.TypeCode = 0;
            this.txtProcessInstructions.UseParentFont = true;
            // 
            // lblDeclarations
            // 
            this.lblDeclarations.Appearance.Options.UseFont = true;
            this.lblDeclarations.Location = new System.Drawing.Point(11, 167);
            this.lblDeclarations.Name = "lblDeclarations";
            this.lblDeclarations.Size = new System.Drawing.Size(54, 13);
            this.lblDeclarations.TabIndex = 16;
            this.lblDeclarations.Text = "Deklaration";
            // 
            // txtDeclaration
            // 
            this.txtDeclaration.DataField = "";
            this.txtDeclaration.Location = new System.Drawing.Point(10, 186);
            this.txtDeclaration.MaxLength = 0;
            this.txtDeclaration.Name = "txtDeclaration";
            this.txtDeclaration.Properties.NullValuePromptAlwaysVisible = false;
            this.txtDeclaration.Size = new System.Drawing.Size(102, 20);
            this.txtDeclaration.TabIndex = 17;
            this.txtDeclaration.TypeCode = 0;
            this.txtDeclaration.UseParentFont = true;
            // 
            // lblDocument
            // 
            this.lblDocument.Appearance.Options.UseFont = true;
            this.lblDocument.Location = new System.Drawing.Point(182, 120);
            this.lblDocument.Name = "lblDocument";
            this.lblDocument.Size = new System.Drawing.Size(80, 13);
            this.lblDocument.TabIndex = 14;
            this.lblDocument.Text = "Dokumentbesch.";
            // 
            // txtDocument
            // 
            this.txtDocument.DataField = "";
            this.txtDocument.Location = new System.Drawing.Point(181, 139);
            this.txtDocument.MaxLength = 0;
            this.txtDocument.Name = "txtDocument";
            this.txtDocument.Properties.NullValuePromptAlwaysVisible = false;
            this.txtDocument.Size = new System.Drawing.Size(102, 20);
            this.txtDocument.TabIndex = 15;
            this.txtDocument.TypeCode = 0;
            this.txtDocument.UseParentFont = true;
            // 
            // lblWhiteSpaces
            // 
            this.lblWhiteSpaces.Appearance.Options.UseFont = true;
            this.lblWhiteSpaces.Location = new System.Drawing.Point(11, 120);
            this.lblWhiteSpaces.Name = "lblWhiteSpaces";
            this.lblWhiteSpaces.Size = new System.Drawing.Size(78, 13);
            this.lblWhiteSpaces.TabIndex = 12;
            this.lblWhiteSpaces.Text = "Formatelemente";
            // 
            // txtWhiteSpaces
            // 
            this.txtWhiteSpaces.DataField = "";
            this.txtWhiteSpaces.Location = new System.Drawing.Point(10, 139);
            this.txtWhiteSpaces.MaxLength = 0;
            this.txtWhiteSpaces.Name = "txtWhiteSpaces";
            this.txtWhiteSpaces.Properties.NullValuePromptAlwaysVisible = false;
            this.txtWhiteSpaces.Size = new System.Drawing.Size(102, 20);
            this.txtWhiteSpaces.TabIndex = 13;
            this.txtWhiteSpaces.TypeCode = 0;
            this.txtWhiteSpaces.UseParentFont = true;
            // 
            // lblComments
            // 
            this.lblComments.Appearance.Options.UseFont = true;
            this.lblComments.Location = new System.Drawing.Point(183, 73);
            this.lblComments.Name = "lblComments";
            this.lblComments.Size = new System.Drawing.Size(60, 13);
            this.lblComments.TabIndex = 10;
            this.lblComments.Text = "Kommentare";
            // 
            // txtComments
            // 
            this.txtComments.DataField = "";
            this.txtComments.Location = new System.Drawing.Point(182, 92);
            this.txtComments.MaxLength = 0;
            this.txtComments.Name = "txtComments";
            this.txtComments.Properties.NullValuePromptAlwaysVisible = false;
            this.txtComments.Size = new System.Drawing.Size(102, 20);
            this.txtComments.TabIndex = 11;
            this.txtComments.TypeCode = 0;
            this.txtComments.UseParentFont = true;
            // 
            // lblTextElement
            // 
            this.lblTextElement.Appearance.Options.UseFont = true;
            this.lblTextElement.Location = new System.Drawing.Point(11, 73);
            this.lblTextElement.Name = "lblTextElement";
            this.lblTextElement.Size = new System.Drawing.Size(66, 13);
            this.lblTextElement.TabIndex = 8;
            this.lblTextElement.Text = "Textelemente";
            // 
            // txtTextElements
            // 
            this.txtTextElements.DataField = "";
            this.txtTextElements.Location = new System.Drawing.Point(10, 92);
            this.txtTextElements.MaxLength = 0;
            this.txtTextElements.Name = "txtTextElements";
            this.txtTextElements.Properties.NullValuePromptAlwaysVisible = false;
            this.txtTextElements.Size = new System.Drawing.Size(102, 20);
            this.txtTextElements.TabIndex = 9;
            this.txtTextElements.TypeCode = 0;
            this.txtTextElements.UseParentFont = true;
            // 
            // lblAttributs
            // 
            this.lblAttributs.Appearance.Options.UseFont = true;
            this.lblAttributs.Location = new System.Drawing.Point(183, 26);
            this.lblAttributs.Name = "lblAttributs";
            this.lblAttributs.Size = new System.Drawing.Size(43, 13);
            this.lblAttributs.TabIndex = 6;
            this.lblAttributs.Text = "Attribute";
            // 
            // txtAttributs
            // 
            this.txtAttributs.DataField = "";
            this.txtAttributs.Location = new System.Drawing.Point(182, 45);
            this.txtAttributs.MaxLength = 0;
            this.txtAttributs.Name = "txtAttributs";
            this.txtAttributs.Properties.NullValuePromptAlwaysVisible = false;
            this.txtAttributs.Size = new System.Drawing.Size(102, 20);
            this.txtAttributs.TabIndex = 7;
            this.txtAttributs.TypeCode = 0;
            this.txtAttributs.UseParentFont = true;
            // 
            // lblElements
            // 
            this.lblElements.Appearance.Options.UseFont = true;
            this.lblElements.Location = new System.Drawing.Point(11, 26);
            this.lblElements.Name = "lblElements";
            this.lblElements.Size = new System.Drawing.Size(44, 13);
            this.lblElements.TabIndex = 4;
            this.lblElements.Text = "Elemente";
            // 
            // txtElements
            // 
            this.txtElements.DataField = "";
            this.txtElements.Location = new System.Drawing.Point(10, 45);
            this.txtElements.MaxLength = 0;
            this.txtElements.Name = "txtElements";
            this.txtElements.Properties.NullValuePromptAlwaysVisible = false;
            this.txtElements.Size = new System.Drawing.Size(102, 20);
            this.txtElements.TabIndex = 5;
            this.txtElements.TypeCode = 0;
            this.txtElements.UseParentFont = true;
            // 
            // txtEncoding
            // 
            this.txtEncoding.DataField = "";
            this.txtEncoding.Location = new System.Drawing.Point(101, 31);
            this.txtEncoding.MaxLength = 0;
            this.txtEncoding.Name = "txtEncoding";
            this.txtEncoding.Properties.NullValuePromptAlwaysVisible = false;
            this.txtEncoding.Size = new System.Drawing.Size(190, 20);
            this.txtEncoding.TabIndex = 3;
            this.txtEncoding.TypeCode = 0;
            this.txtEncoding.UseParentFont = true;
            // 
            // lblEncoding
            // 
            this.lblEncoding.Appearance.Options.UseFont = true;
            this.lblEncoding.Location = new System.Drawing.Point(102, 12);
            this.lblEncoding.Name = "lblEncoding";
            this.lblEncoding.Size = new System.Drawing.Size(43, 13);
            this.lblEncoding.TabIndex = 2;
            this.lblEncoding.Text = "Encoding";
            // 
            // txtVersion
            // 
            this.txtVersion.DataField = "";
            this.txtVersion.Location = new System.Drawing.Point(13, 31);
            this.txtVersion.MaxLength = 0;
            this.txtVersion.Name = "txtVersion";
            this.txtVersion.Properties.NullValuePromptAlwaysVisible = false;
            this.txtVersion.Size = new System.Drawing.Size(47, 20);
            this.txtVersion.TabIndex = 1;
            this.txtVersion.TypeCode = 0;
            this.txtVersion.UseParentFont = true;
            // 
            // frmXMLExchange_Info
            // 
            this.ClientSize = new System.Drawing.Size(303, 351);
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmXMLExchange_Info";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "XML Infos";
            this.TopMost = true;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmXMLExchange_Info_Closing);
            this.Load += new System.EventHandler(this.frmXMLExchange_Info_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memInfos.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDetails)).EndInit();
            this.grpDetails.ResumeLayout(false);
            this.grpDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtProcessInstructions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDeclaration.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDocument.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWhiteSpaces.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtComments.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTextElements.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAttributs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtElements.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEncoding.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVersion.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion Component Designer generated code

        #region Events

        /// <summary>
        /// Order matters: values and verdict text are filled first, then the fields are locked.
        /// DisplayDetails and DisplayInformation catch their own exceptions, so a failure in one
        /// does not skip the steps after it.
        /// </summary>
        private void frmXMLExchange_Info_Load(object sender, System.EventArgs e)
        {
            try
            {
                 DisplayDetails();

                DisplayInformation();

                SetAllControlsReadOnly(true);


                // Read-only combined with enabled leaves the fields unchangeable but still shown
                // in normal colours and selectable for copying, not greyed out.
                SetAllControlsEnabled(true);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void frmXMLExchange_Info_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // CancelEdit always returns true here, so Cancel becomes false and the form closes
            // every time.
            e.Cancel = !this.CancelEdit();
        }

        /// <summary>
        /// Erstellt Form-Rahmen
        /// </summary>
        protected override FormPainter CreateFormBorderPainter()
        {
            // Draws the form frame with the application's global default font name instead of the
            // look-and-feel default.
            return new XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

        /// <summary>
        /// Returns whether closing may proceed; the try block only returns true, so the result is
        /// always true.
        /// </summary>
        private bool CancelEdit()
        {
            bool result = true;

            try
            {
                return result;
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
                return result;
            }
        }


        protected override void Dispose(bool disposing)
        {
            // Runs on every call, whether disposing is true or false, and before any component is
            // released.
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

        #endregion Events

        #region Functions

        /// <summary>
        /// Looks up each key in Datas and shows its ToString. If any lookup or conversion throws,
        /// the catch stops the sequence, so the fields after it stay blank. For example, if "Text"
        /// fails, Version, Encoding and Elements are filled and the other seven are not.
        /// </summary>
        private void DisplayDetails()
        {
            try
            {
                // The keys are fixed strings, so Datas must contain exactly these names: Version,
                // Encoding, Elements, Text, WhiteSpaces, ProcessInstructions, Declaration,
                // Document, Comments, Attributes.
                txtVersion.Text = Datas.GetValue("Version").ToString();
                txtEncoding.Text = Datas.GetValue("Encoding").ToString();
                txtElements.Text = Datas.GetValue("Elements").ToString();
                txtTextElements.Text = Datas.GetValue("Text").ToString();
                txtWhiteSpaces.Text = Datas.GetValue("WhiteSpaces").ToString();
                txtProcessInstructions.Text = Datas.GetValue("ProcessInstructions").ToString();
                txtDeclaration.Text = Datas.GetValue("Declaration").ToString();
                txtDocument.Text = Datas.GetValue("Document").ToString();
                txtComments.Text = Datas.GetValue("Comments").ToString();
                txtAttributs.Text = Datas.GetValue("Attributes").ToString();

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Setzt den Schreibschutz aller Eingabefelder
        /// </summary>
        /// <param name="boValue"></param>
        private void SetAllControlsReadOnly(bool boValue)
        {
            try
            {
                // Covers the ten detail boxes and the information memo, the same eleven controls
                // that SetAllControlsEnabled handles.
                txtVersion.Properties.ReadOnly = boValue;
                txtEncoding.Properties.ReadOnly = boValue;
                txtElements.Properties.ReadOnly = boValue;
                txtTextElements.Properties.ReadOnly = boValue;
                txtWhiteSpaces.Properties.ReadOnly = boValue;
                txtProcessInstructions.Properties.ReadOnly = boValue;
                txtDeclaration.Properties.ReadOnly = boValue;
                txtDocument.Properties.ReadOnly = boValue;
                txtComments.Properties.ReadOnly = boValue;
                txtAttributs.Properties.ReadOnly = boValue;
                memInfos.Properties.ReadOnly = boValue;



            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Aktiviert oder deaktiviert alle Eingabefelder
        /// </summary>
        /// <param name="boValue"></param>
        private void SetAllControlsEnabled(bool boValue)
        {
            try
            {
                txtVersion.Enabled = boValue;
                txtEncoding.Enabled = boValue;
                txtElements.Enabled = boValue;
                txtTextElements.Enabled = boValue;
                txtWhiteSpaces.Enabled = boValue;
                txtProcessInstructions.Enabled = boValue;
                txtDeclaration.Enabled = boValue;
                txtDocument.Enabled = boValue;
                txtComments.Enabled = boValue;
                txtAttributs.Enabled = boValue;
                memInfos.Enabled = boValue;

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Zeigt an, ob das Dokument ein korrektes XML Dokument ist
        /// </summary>
        private void DisplayInformation()
        {
            try
            {
                string strInfos = "";

                // IsXMLDoc is checked first, so when it is true IsCorruptXMLFile is ignored. With
                // IsXMLDoc false and IsCorruptXMLFile true, the memo gets the two negative lines.
                // With both false, strInfos stays empty.
                if (IsXMLDoc)
                {

                    // IsZenlaVikXMLDoc only changes the first sentence. The assurance of error-free
                    // exchange follows from IsXMLDoc alone.
                    if (IsZenlaVikXMLDoc)
                    {
                        // Each first sentence ends in "\r\n", so the assurance sentence appears on
                        // its own line in the memo.
                        strInfos += "Dies ist ein korrekt und von ZenlaVik erstelltes XML Dokument.\r\n";
                    }
                    else
                    {
                        strInfos += "Dies ist ein korrekt erstelltes XML Dokument. \r\n";
                    }

                    strInfos += "Fehlerfreier Datenaustausch wird gewährleistet.";

                }
                else if (IsCorruptXMLFile)
                {
                    // Only reached when IsXMLDoc is false; IsZenlaVikXMLDoc has no effect in this
                    // branch.
                    strInfos += "Dies ist kein korrekt erstelltes XML Dokument. \r\n";
                    strInfos += "Fehlerfreier Datenaustausch kann nicht gewährleistet werden.";
                }

                // Assigned even when strInfos is empty, which clears any text the memo held.
                memInfos.Text = strInfos;

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }


        #endregion Functions
    }
}
