using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraWizard;
using ZallaFen;
using System;
using System.Drawing;
using System.Data;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace ZenlaVik
{
	partial class frmExchangeOenorm : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExchangeOenorm));
            this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
            this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.wizardPage1 = new DevExpress.XtraWizard.WizardPage();
            this.marqueeProgressBarControl1 = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.groupControlFileDetails = new DevExpress.XtraEditors.GroupControl();
            this.lblValidation = new DevExpress.XtraEditors.LabelControl();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.txtLeistungsgruppen = new ZallaFen.Controls.IO.SDTextBox();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.txtObergruppen = new ZallaFen.Controls.IO.SDTextBox();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.txtHauptgruppen = new ZallaFen.Controls.IO.SDTextBox();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtOrginalfile = new ZallaFen.Controls.IO.SDTextBox();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtProgramSystem = new ZallaFen.Controls.IO.SDTextBox();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.txtAttributes = new ZallaFen.Controls.IO.SDTextBox();
            this.txtElements = new ZallaFen.Controls.IO.SDTextBox();
            this.txtAnzahlZeilen = new ZallaFen.Controls.IO.SDTextBox();
            this.txtProjekt = new ZallaFen.Controls.IO.SDTextBox();
            this.txtFirma = new ZallaFen.Controls.IO.SDTextBox();
            this.txtVorhaben = new ZallaFen.Controls.IO.SDTextBox();
            this.txtErstelltam = new ZallaFen.Controls.IO.SDTextBox();
            this.btnLoadFile = new DevExpress.XtraEditors.SimpleButton();
            this.txtFilePath = new ZallaFen.Controls.IO.SDTextBox();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.memoEdit2 = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.memoEdit1 = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.progressBarControl3 = new DevExpress.XtraEditors.ProgressBarControl();
            this.wizardPage2 = new DevExpress.XtraWizard.WizardPage();
            this.btnExportPositions = new DevExpress.XtraEditors.SimpleButton();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.btnLoadPos = new DevExpress.XtraEditors.SimpleButton();
            this.grdRecords = new DevExpress.XtraGrid.GridControl();
            this.advBandedGridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.wizardPage3 = new DevExpress.XtraWizard.WizardPage();
            this.groupControl4 = new DevExpress.XtraEditors.GroupControl();
            this.pchkUseSpecificationsPos = new DevExpress.XtraEditors.CheckEdit();
            this.pchkUseArticlesPos = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.chkUseGroups = new DevExpress.XtraEditors.CheckEdit();
            this.chkDescriptionDetails = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.pchkGroupingSum = new DevExpress.XtraEditors.CheckEdit();
            this.pchkRunningSum = new DevExpress.XtraEditors.CheckEdit();
            this.chkBuildSums = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.chkPricesDocument = new DevExpress.XtraEditors.CheckEdit();
            this.pchkUseOnlyPricedPos = new DevExpress.XtraEditors.CheckEdit();
            this.pcmbBooks = new ZallaFen.Controls.IO.SDComboBox();
            this.chkUsePrices = new DevExpress.XtraEditors.CheckEdit();
            this.lblCurrentEvent = new DevExpress.XtraEditors.LabelControl();
            this.progressBarControl2 = new DevExpress.XtraEditors.ProgressBarControl();
            this.wizardPage4 = new DevExpress.XtraWizard.WizardPage();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.ptxtSurchargeSalary = new ZallaFen.Controls.IO.SDTextBox();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.ptxtSurchargeMaterial = new ZallaFen.Controls.IO.SDTextBox();
            this.pchk_UseSalesPrice = new DevExpress.XtraEditors.CheckEdit();
            this.pchk_OverwriteTexts = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            this.wizardControl1.SuspendLayout();
            this.wizardPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlFileDetails)).BeginInit();
            this.groupControlFileDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLeistungsgruppen.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtObergruppen.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHauptgruppen.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrginalfile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProgramSystem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAttributes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtElements.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAnzahlZeilen.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProjekt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFirma.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVorhaben.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtErstelltam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilePath.Properties)).BeginInit();
            this.completionWizardPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl3.Properties)).BeginInit();
            this.wizardPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.advBandedGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.wizardPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).BeginInit();
            this.groupControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pchkUseSpecificationsPos.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkUseArticlesPos.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseGroups.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDescriptionDetails.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pchkGroupingSum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkRunningSum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBuildSums.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkPricesDocument.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkUseOnlyPricedPos.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbBooks.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUsePrices.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl2.Properties)).BeginInit();
            this.wizardPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSurchargeSalary.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSurchargeMaterial.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchk_UseSalesPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchk_OverwriteTexts.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            this.wizardControl1.Appearance.AeroWizardTitle.Options.UseFont = true;
            this.wizardControl1.Appearance.ExteriorPage.Options.UseFont = true;
            this.wizardControl1.Appearance.Page.Options.UseFont = true;
            this.wizardControl1.Controls.Add(this.welcomeWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPage1);
            this.wizardControl1.Controls.Add(this.completionWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPage2);
            this.wizardControl1.Controls.Add(this.wizardPage3);
            this.wizardControl1.Controls.Add(this.wizardPage4);
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage1,
            this.wizardPage1,
            this.wizardPage2,
            this.wizardPage4,
            this.wizardPage3,
            this.completionWizardPage1});
            this.wizardControl1.Text = "Önorm Import";
            this.wizardControl1.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(this.wizardControl1_SelectedPageChanged);
            this.wizardControl1.CancelClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.NextClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.wizardControl1_NextClick);
            // 
            // welcomeWizardPage1
            // 
            this.welcomeWizardPage1.IntroductionText = resources.GetString("welcomeWizardPage1.IntroductionText");
            this.welcomeWizardPage1.Name = "welcomeWizardPage1";
            this.welcomeWizardPage1.ProceedText = "Um mit dem Import zu beginnen auf Nächste klicken";
            this.welcomeWizardPage1.Size = new System.Drawing.Size(373, 308);
            this.welcomeWizardPage1.Text = "Willkommen zum Önorm Import";
            // 
            // wizardPage1
            // 
            this.wizardPage1.AllowNext = false;
            this.wizardPage1.Controls.Add(this.marqueeProgressBarControl1);
            this.wizardPage1.Controls.Add(this.groupControlFileDetails);
            this.wizardPage1.Controls.Add(this.btnLoadFile);
            this.wizardPage1.Controls.Add(this.txtFilePath);
            this.wizardPage1.Controls.Add(this.labelControl1);
            this.wizardPage1.DescriptionText = "Im ersten Schritt wählen Sie bitte unten die Önorm Datei aus. Die Datei wird geprü" +
                "ft und bei Erfolg  können Sie zum nächsten Schritt weitergehen.";
            this.wizardPage1.Name = "wizardPage1";
            this.wizardPage1.Size = new System.Drawing.Size(558, 296);
            this.wizardPage1.Text = "Önorm Datei Auswahl";
            // 
            // marqueeProgressBarControl1
            // 
            this.marqueeProgressBarControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.marqueeProgressBarControl1.EditValue = 0;
            this.marqueeProgressBarControl1.Location = new System.Drawing.Point(15, 275);
            this.marqueeProgressBarControl1.Name = "marqueeProgressBarControl1";
            this.marqueeProgressBarControl1.Size = new System.Drawing.Size(535, 18);
            this.marqueeProgressBarControl1.TabIndex = 4;
            // 
            // groupControlFileDetails
            // 
            this.groupControlFileDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControlFileDetails.AppearanceCaption.Options.UseFont = true;
            this.groupControlFileDetails.Controls.Add(this.lblValidation);
            this.groupControlFileDetails.Controls.Add(this.labelControl14);
            this.groupControlFileDetails.Controls.Add(this.labelControl12);
            this.groupControlFileDetails.Controls.Add(this.txtLeistungsgruppen);
            this.groupControlFileDetails.Controls.Add(this.labelControl11);
            this.groupControlFileDetails.Controls.Add(this.txtObergruppen);
            this.groupControlFileDetails.Controls.Add(this.labelControl10);
            this.groupControlFileDetails.Controls.Add(this.txtHauptgruppen);
            this.groupControlFileDetails.Controls.Add(this.panelControl1);
            this.groupControlFileDetails.Controls.Add(this.panelControl2);
            this.groupControlFileDetails.Controls.Add(this.labelControl9);
            this.groupControlFileDetails.Controls.Add(this.labelControl8);
            this.groupControlFileDetails.Controls.Add(this.labelControl7);
            this.groupControlFileDetails.Controls.Add(this.labelControl6);
            this.groupControlFileDetails.Controls.Add(this.labelControl5);
            this.groupControlFileDetails.Controls.Add(this.labelControl4);
            this.groupControlFileDetails.Controls.Add(this.labelControl3);
            this.groupControlFileDetails.Controls.Add(this.txtOrginalfile);
            this.groupControlFileDetails.Controls.Add(this.labelControl2);
            this.groupControlFileDetails.Controls.Add(this.txtProgramSystem);
            this.groupControlFileDetails.Controls.Add(this.labelControl13);
            this.groupControlFileDetails.Controls.Add(this.txtAttributes);
            this.groupControlFileDetails.Controls.Add(this.txtElements);
            this.groupControlFileDetails.Controls.Add(this.txtAnzahlZeilen);
            this.groupControlFileDetails.Controls.Add(this.txtProjekt);
            this.groupControlFileDetails.Controls.Add(this.txtFirma);
            this.groupControlFileDetails.Controls.Add(this.txtVorhaben);
            this.groupControlFileDetails.Controls.Add(this.txtErstelltam);
            this.groupControlFileDetails.Location = new System.Drawing.Point(15, 36);
            this.groupControlFileDetails.Name = "groupControlFileDetails";
            this.groupControlFileDetails.Size = new System.Drawing.Size(535, 236);
            this.groupControlFileDetails.TabIndex = 3;
            this.groupControlFileDetails.Text = "Önorm Details";
            // 
            // lblValidation
            // 
            this.lblValidation.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblValidation.Appearance.Options.UseFont = true;
            this.lblValidation.Appearance.Options.UseForeColor = true;
            this.lblValidation.Location = new System.Drawing.Point(129, 206);
            this.lblValidation.Name = "lblValidation";
            this.lblValidation.Size = new System.Drawing.Size(38, 13);
            this.lblValidation.TabIndex = 53;
            this.lblValidation.Text = "FALSCH";
            // 
            // labelControl14
            // 
            this.labelControl14.Appearance.Options.UseFont = true;
            this.labelControl14.Location = new System.Drawing.Point(17, 206);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(81, 13);
            this.labelControl14.TabIndex = 52;
            this.labelControl14.Text = "Dateivalidierung:";
            // 
            // labelControl12
            // 
            this.labelControl12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl12.Appearance.Options.UseFont = true;
            this.labelControl12.Location = new System.Drawing.Point(379, 175);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(89, 13);
            this.labelControl12.TabIndex = 50;
            this.labelControl12.Text = "Leistungsgruppen:";
            // 
            // txtLeistungsgruppen
            // 
            this.txtLeistungsgruppen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLeistungsgruppen.DataField = "";
            this.txtLeistungsgruppen.Location = new System.Drawing.Point(481, 172);
            this.txtLeistungsgruppen.MaxLength = 0;
            this.txtLeistungsgruppen.Name = "txtLeistungsgruppen";
            this.txtLeistungsgruppen.Properties.NullValuePromptAlwaysVisible = false;
            this.txtLeistungsgruppen.Properties.ReadOnly = true;
            this.txtLeistungsgruppen.Size = new System.Drawing.Size(47, 20);
            this.txtLeistungsgruppen.TabIndex = 51;
            this.txtLeistungsgruppen.TypeCode = 0;
            this.txtLeistungsgruppen.UseParentFont = true;
            // 
            // labelControl11
            // 
            this.labelControl11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl11.Appearance.Options.UseFont = true;
            this.labelControl11.Location = new System.Drawing.Point(379, 149);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(68, 13);
            this.labelControl11.TabIndex = 48;
            this.labelControl11.Text = "Obergruppen:";
            // 
            // txtObergruppen
            // 
            this.txtObergruppen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtObergruppen.DataField = "";
            this.txtObergruppen.Location = new System.Drawing.Point(481, 146);
            this.txtObergruppen.MaxLength = 0;
            this.txtObergruppen.Name = "txtObergruppen";
            this.txtObergruppen.Properties.NullValuePromptAlwaysVisible = false;
            this.txtObergruppen.Properties.ReadOnly = true;
            this.txtObergruppen.Size = new System.Drawing.Size(47, 20);
            this.txtObergruppen.TabIndex = 49;
            this.txtObergruppen.TypeCode = 0;
            this.txtObergruppen.UseParentFont = true;
            // 
            // labelControl10
            // 
            this.labelControl10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl10.Appearance.Options.UseFont = true;
            this.labelControl10.Location = new System.Drawing.Point(379, 123);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(73, 13);
            this.labelControl10.TabIndex = 46;
            this.labelControl10.Text = "Hauptgruppen:";
            // 
            // txtHauptgruppen
            // 
            this.txtHauptgruppen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtHauptgruppen.DataField = "";
            this.txtHauptgruppen.Location = new System.Drawing.Point(481, 120);
            this.txtHauptgruppen.MaxLength = 0;
            this.txtHauptgruppen.Name = "txtHauptgruppen";
            this.txtHauptgruppen.Properties.NullValuePromptAlwaysVisible = false;
            this.txtHauptgruppen.Properties.ReadOnly = true;
            this.txtHauptgruppen.Size = new System.Drawing.Size(47, 20);
            this.txtHauptgruppen.TabIndex = 47;
            this.txtHauptgruppen.TypeCode = 0;
            this.txtHauptgruppen.UseParentFont = true;
            // 
            // panelControl1
            // 
            this.panelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl1.Location = new System.Drawing.Point(359, 24);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(5, 171);
            this.panelControl1.TabIndex = 44;
            // 
            // panelControl2
            // 
            this.panelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl2.Location = new System.Drawing.Point(11, 82);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(342, 5);
            this.panelControl2.TabIndex = 45;
            // 
            // labelControl9
            // 
            this.labelControl9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl9.Appearance.Options.UseFont = true;
            this.labelControl9.Location = new System.Drawing.Point(379, 83);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(47, 13);
            this.labelControl9.TabIndex = 42;
            this.labelControl9.Text = "Attribute:";
            // 
            // labelControl8
            // 
            this.labelControl8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl8.Appearance.Options.UseFont = true;
            this.labelControl8.Location = new System.Drawing.Point(379, 57);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(48, 13);
            this.labelControl8.TabIndex = 40;
            this.labelControl8.Text = "Elemente:";
            // 
            // labelControl7
            // 
            this.labelControl7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl7.Appearance.Options.UseFont = true;
            this.labelControl7.Location = new System.Drawing.Point(379, 31);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(32, 13);
            this.labelControl7.TabIndex = 38;
            this.labelControl7.Text = "Zeilen:";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Options.UseFont = true;
            this.labelControl6.Location = new System.Drawing.Point(17, 175);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(38, 13);
            this.labelControl6.TabIndex = 36;
            this.labelControl6.Text = "Projekt:";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Options.UseFont = true;
            this.labelControl5.Location = new System.Drawing.Point(17, 149);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(30, 13);
            this.labelControl5.TabIndex = 34;
            this.labelControl5.Text = "Firma:";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Location = new System.Drawing.Point(17, 123);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(50, 13);
            this.labelControl4.TabIndex = 32;
            this.labelControl4.Text = "Vorhaben:";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Location = new System.Drawing.Point(17, 97);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(54, 13);
            this.labelControl3.TabIndex = 30;
            this.labelControl3.Text = "Erstellt am:";
            // 
            // txtOrginalfile
            // 
            this.txtOrginalfile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOrginalfile.DataField = "";
            this.txtOrginalfile.Location = new System.Drawing.Point(87, 54);
            this.txtOrginalfile.MaxLength = 0;
            this.txtOrginalfile.Name = "txtOrginalfile";
            this.txtOrginalfile.Properties.NullValuePromptAlwaysVisible = false;
            this.txtOrginalfile.Properties.ReadOnly = true;
            this.txtOrginalfile.Size = new System.Drawing.Size(266, 20);
            this.txtOrginalfile.TabIndex = 29;
            this.txtOrginalfile.TypeCode = 0;
            this.txtOrginalfile.UseParentFont = true;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(17, 57);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(62, 13);
            this.labelControl2.TabIndex = 28;
            this.labelControl2.Text = "Orginaldatei:";
            // 
            // txtProgramSystem
            // 
            this.txtProgramSystem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProgramSystem.DataField = "";
            this.txtProgramSystem.Location = new System.Drawing.Point(87, 28);
            this.txtProgramSystem.MaxLength = 0;
            this.txtProgramSystem.Name = "txtProgramSystem";
            this.txtProgramSystem.Properties.NullValuePromptAlwaysVisible = false;
            this.txtProgramSystem.Properties.ReadOnly = true;
            this.txtProgramSystem.Size = new System.Drawing.Size(266, 20);
            this.txtProgramSystem.TabIndex = 27;
            this.txtProgramSystem.TypeCode = 0;
            this.txtProgramSystem.UseParentFont = true;
            // 
            // labelControl13
            // 
            this.labelControl13.Appearance.Options.UseFont = true;
            this.labelControl13.Location = new System.Drawing.Point(17, 31);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(52, 13);
            this.labelControl13.TabIndex = 26;
            this.labelControl13.Text = "Programm:";
            // 
            // txtAttributes
            // 
            this.txtAttributes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAttributes.DataField = "";
            this.txtAttributes.Location = new System.Drawing.Point(481, 80);
            this.txtAttributes.MaxLength = 0;
            this.txtAttributes.Name = "txtAttributes";
            this.txtAttributes.Properties.NullValuePromptAlwaysVisible = false;
            this.txtAttributes.Properties.ReadOnly = true;
            this.txtAttributes.Size = new System.Drawing.Size(47, 20);
            this.txtAttributes.TabIndex = 43;
            this.txtAttributes.TypeCode = 0;
            this.txtAttributes.UseParentFont = true;
            // 
            // txtElements
            // 
            this.txtElements.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtElements.DataField = "";
            this.txtElements.Location = new System.Drawing.Point(481, 54);
            this.txtElements.MaxLength = 0;
            this.txtElements.Name = "txtElements";
            this.txtElements.Properties.NullValuePromptAlwaysVisible = false;
            this.txtElements.Properties.ReadOnly = true;
            this.txtElements.Size = new System.Drawing.Size(47, 20);
            this.txtElements.TabIndex = 41;
            this.txtElements.TypeCode = 0;
            this.txtElements.UseParentFont = true;
            // 
            // txtAnzahlZeilen
            // 
            this.txtAnzahlZeilen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAnzahlZeilen.DataField = "";
            this.txtAnzahlZeilen.Location = new System.Drawing.Point(481, 28);
            this.txtAnzahlZeilen.MaxLength = 0;
            this.txtAnzahlZeilen.Name = "txtAnzahlZeilen";
            this.txtAnzahlZeilen.Properties.NullValuePromptAlwaysVisible = false;
            this.txtAnzahlZeilen.Properties.ReadOnly = true;
            this.txtAnzahlZeilen.Size = new System.Drawing.Size(47, 20);
            this.txtAnzahlZeilen.TabIndex = 39;
            this.txtAnzahlZeilen.TypeCode = 0;
            this.txtAnzahlZeilen.UseParentFont = true;
            // 
            // txtProjekt
            // 
            this.txtProjekt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProjekt.DataField = "";
            this.txtProjekt.Location = new System.Drawing.Point(87, 172);
            this.txtProjekt.MaxLength = 0;
            this.txtProjekt.Name = "txtProjekt";
            this.txtProjekt.Properties.NullValuePromptAlwaysVisible = false;
            this.txtProjekt.Properties.ReadOnly = true;
            this.txtProjekt.Size = new System.Drawing.Size(266, 20);
            this.txtProjekt.TabIndex = 37;
            this.txtProjekt.TypeCode = 0;
            this.txtProjekt.UseParentFont = true;
            // 
            // txtFirma
            // 
            this.txtFirma.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFirma.DataField = "";
            this.txtFirma.Location = new System.Drawing.Point(87, 146);
            this.txtFirma.MaxLength = 0;
            this.txtFirma.Name = "txtFirma";
            this.txtFirma.Properties.NullValuePromptAlwaysVisible = false;
            this.txtFirma.Properties.ReadOnly = true;
            this.txtFirma.Size = new System.Drawing.Size(266, 20);
            this.txtFirma.TabIndex = 35;
            this.txtFirma.TypeCode = 0;
            this.txtFirma.UseParentFont = true;
            // 
            // txtVorhaben
            // 
            this.txtVorhaben.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtVorhaben.DataField = "";
            this.txtVorhaben.Location = new System.Drawing.Point(87, 120);
            this.txtVorhaben.MaxLength = 0;
            this.txtVorhaben.Name = "txtVorhaben";
            this.txtVorhaben.Properties.NullValuePromptAlwaysVisible = false;
            this.txtVorhaben.Properties.ReadOnly = true;
            this.txtVorhaben.Size = new System.Drawing.Size(266, 20);
            this.txtVorhaben.TabIndex = 33;
            this.txtVorhaben.TypeCode = 0;
            this.txtVorhaben.UseParentFont = true;
            // 
            // txtErstelltam
            // 
            this.txtErstelltam.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtErstelltam.DataField = "";
            this.txtErstelltam.Location = new System.Drawing.Point(87, 94);
            this.txtErstelltam.MaxLength = 0;
            this.txtErstelltam.Name = "txtErstelltam";
            this.txtErstelltam.Properties.NullValuePromptAlwaysVisible = false;
            this.txtErstelltam.Properties.ReadOnly = true;
            this.txtErstelltam.Size = new System.Drawing.Size(266, 20);
            this.txtErstelltam.TabIndex = 31;
            this.txtErstelltam.TypeCode = 0;
            this.txtErstelltam.UseParentFont = true;
            // 
            // btnLoadFile
            // 
            this.btnLoadFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLoadFile.Location = new System.Drawing.Point(524, 8);
            this.btnLoadFile.Name = "btnLoadFile";
            this.btnLoadFile.Size = new System.Drawing.Size(26, 23);
            this.btnLoadFile.TabIndex = 2;
            this.btnLoadFile.Text = "...";
            this.btnLoadFile.Click += new System.EventHandler(this.btnLoadFile_Click);
            // 
            // txtFilePath
            // 
            this.txtFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFilePath.DataField = "";
            this.txtFilePath.Location = new System.Drawing.Point(102, 10);
            this.txtFilePath.MaxLength = 0;
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.Properties.NullValuePromptAlwaysVisible = false;
            this.txtFilePath.Properties.ReadOnly = true;
            this.txtFilePath.Size = new System.Drawing.Size(418, 20);
            this.txtFilePath.TabIndex = 1;
            this.txtFilePath.TypeCode = 0;
            this.txtFilePath.UseParentFont = true;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(15, 13);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(66, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Datei wählen:";
            // 
            // completionWizardPage1
            // 
            this.completionWizardPage1.Controls.Add(this.panelControl3);
            this.completionWizardPage1.Controls.Add(this.progressBarControl3);
            this.completionWizardPage1.FinishText = "";
            this.completionWizardPage1.Name = "completionWizardPage1";
            this.completionWizardPage1.ProceedText = "";
            this.completionWizardPage1.Size = new System.Drawing.Size(373, 308);
            this.completionWizardPage1.Text = "Abschluß des Önorm Imports";
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.memoEdit2);
            this.panelControl3.Controls.Add(this.memoEdit1);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl3.Location = new System.Drawing.Point(0, 0);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(373, 297);
            this.panelControl3.TabIndex = 0;
            // 
            // memoEdit2
            // 
            this.memoEdit2.AutoScrollBar = false;
            this.memoEdit2.DataField = "";
            this.memoEdit2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.memoEdit2.EditValue = "Um den Import abzuschließen und die Daten in das aktuelle Dokument zu übernehmen " +
                "klicken Sie bitte auf Fertigstellen.";
            this.memoEdit2.Location = new System.Drawing.Point(2, 249);
            this.memoEdit2.MaxLength = 0;
            this.memoEdit2.Name = "memoEdit2";
            this.memoEdit2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.memoEdit2.Properties.NullValuePromptAlwaysVisible = false;
            this.memoEdit2.Properties.ReadOnly = true;
            this.memoEdit2.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoEdit2.Size = new System.Drawing.Size(369, 46);
            this.memoEdit2.TabIndex = 0;
            this.memoEdit2.TypeCode = 0;
            this.memoEdit2.UseParentFont = true;
            // 
            // memoEdit1
            // 
            this.memoEdit1.AutoScrollBar = false;
            this.memoEdit1.DataField = "";
            this.memoEdit1.Dock = System.Windows.Forms.DockStyle.Top;
            this.memoEdit1.EditValue = "Sie haben den Wizard erfolgreich abgeschlossen und können nun zu Ihrem Dokument z" +
                "urückkehren.";
            this.memoEdit1.Location = new System.Drawing.Point(2, 2);
            this.memoEdit1.MaxLength = 0;
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.memoEdit1.Properties.NullValuePromptAlwaysVisible = false;
            this.memoEdit1.Properties.ReadOnly = true;
            this.memoEdit1.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoEdit1.Size = new System.Drawing.Size(369, 71);
            this.memoEdit1.TabIndex = 0;
            this.memoEdit1.TypeCode = 0;
            this.memoEdit1.UseParentFont = true;
            // 
            // progressBarControl3
            // 
            this.progressBarControl3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBarControl3.Location = new System.Drawing.Point(0, 297);
            this.progressBarControl3.Name = "progressBarControl3";
            this.progressBarControl3.Size = new System.Drawing.Size(373, 11);
            this.progressBarControl3.TabIndex = 11;
            // 
            // wizardPage2
            // 
            this.wizardPage2.AllowNext = false;
            this.wizardPage2.Controls.Add(this.btnExportPositions);
            this.wizardPage2.Controls.Add(this.progressBarControl1);
            this.wizardPage2.Controls.Add(this.btnLoadPos);
            this.wizardPage2.Controls.Add(this.grdRecords);
            this.wizardPage2.DescriptionText = "Klicken Sie bitte auf Positionen laden, damit die Daten der aktuellen Datei zur v" +
                "orläufigen Ansicht geladen werden können.";
            this.wizardPage2.Name = "wizardPage2";
            this.wizardPage2.Size = new System.Drawing.Size(558, 296);
            this.wizardPage2.Text = "Önorm Positionen laden";
            // 
            // btnExportPositions
            // 
            this.btnExportPositions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportPositions.Appearance.Options.UseFont = true;
            this.btnExportPositions.Location = new System.Drawing.Point(457, 6);
            this.btnExportPositions.Name = "btnExportPositions";
            this.btnExportPositions.Size = new System.Drawing.Size(98, 23);
            this.btnExportPositions.TabIndex = 3;
            this.btnExportPositions.Text = "exportieren";
            this.btnExportPositions.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarControl1.Location = new System.Drawing.Point(3, 277);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Size = new System.Drawing.Size(552, 18);
            this.progressBarControl1.TabIndex = 2;
            // 
            // btnLoadPos
            // 
            this.btnLoadPos.Appearance.Options.UseFont = true;
            this.btnLoadPos.Location = new System.Drawing.Point(3, 6);
            this.btnLoadPos.Name = "btnLoadPos";
            this.btnLoadPos.Size = new System.Drawing.Size(98, 23);
            this.btnLoadPos.TabIndex = 1;
            this.btnLoadPos.Text = "Positionen laden";
            this.btnLoadPos.Click += new System.EventHandler(this.btnLoadPos_Click);
            // 
            // grdRecords
            // 
            this.grdRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdRecords.Location = new System.Drawing.Point(3, 35);
            this.grdRecords.MainView = this.advBandedGridView1;
            this.grdRecords.Name = "grdRecords";
            this.grdRecords.Size = new System.Drawing.Size(552, 240);
            this.grdRecords.TabIndex = 0;
            this.grdRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.advBandedGridView1,
            this.gridView2});
            // 
            // advBandedGridView1
            // 
            this.advBandedGridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand1});
            this.advBandedGridView1.GridControl = this.grdRecords;
            this.advBandedGridView1.Name = "advBandedGridView1";
            // 
            // gridBand1
            // 
            this.gridBand1.AppearanceHeader.Options.UseFont = true;
            this.gridBand1.Caption = "Leistungen";
            this.gridBand1.Name = "gridBand1";
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.grdRecords;
            this.gridView2.Name = "gridView2";
            // 
            // wizardPage3
            // 
            this.wizardPage3.Controls.Add(this.groupControl4);
            this.wizardPage3.Controls.Add(this.groupControl3);
            this.wizardPage3.Controls.Add(this.groupControl2);
            this.wizardPage3.Controls.Add(this.groupControl1);
            this.wizardPage3.Controls.Add(this.lblCurrentEvent);
            this.wizardPage3.Controls.Add(this.progressBarControl2);
            this.wizardPage3.DescriptionText = "Setzen Sie hier die gewünschten Optionen um den Import der Daten anzupassen. Ansc" +
                "hließend klicken Sie auf Weiter.";
            this.wizardPage3.Name = "wizardPage3";
            this.wizardPage3.Size = new System.Drawing.Size(558, 296);
            this.wizardPage3.Text = "Önorm Importanpassung auf die Detailtabelle von SD Win";
            // 
            // groupControl4
            // 
            this.groupControl4.AppearanceCaption.Options.UseFont = true;
            this.groupControl4.Controls.Add(this.pchkUseSpecificationsPos);
            this.groupControl4.Controls.Add(this.pchkUseArticlesPos);
            this.groupControl4.Location = new System.Drawing.Point(18, 157);
            this.groupControl4.Name = "groupControl4";
            this.groupControl4.Size = new System.Drawing.Size(297, 89);
            this.groupControl4.TabIndex = 8;
            this.groupControl4.Text = "Positionsart";
            // 
            // pchkUseSpecificationsPos
            // 
            this.pchkUseSpecificationsPos.EditValue = true;
            this.pchkUseSpecificationsPos.Location = new System.Drawing.Point(22, 32);
            this.pchkUseSpecificationsPos.Name = "pchkUseSpecificationsPos";
            this.pchkUseSpecificationsPos.Properties.Appearance.Options.UseFont = true;
            this.pchkUseSpecificationsPos.Properties.Caption = "als Leistungsposition übernehmen";
            this.pchkUseSpecificationsPos.Size = new System.Drawing.Size(216, 19);
            this.pchkUseSpecificationsPos.TabIndex = 0;
            this.pchkUseSpecificationsPos.CheckedChanged += new System.EventHandler(this.pchkUseSpecificationsPos_CheckedChanged);
            // 
            // pchkUseArticlesPos
            // 
            this.pchkUseArticlesPos.Location = new System.Drawing.Point(22, 57);
            this.pchkUseArticlesPos.Name = "pchkUseArticlesPos";
            this.pchkUseArticlesPos.Properties.Appearance.Options.UseFont = true;
            this.pchkUseArticlesPos.Properties.Caption = "als Artikelposition übernehmen";
            this.pchkUseArticlesPos.Size = new System.Drawing.Size(203, 19);
            this.pchkUseArticlesPos.TabIndex = 1;
            this.pchkUseArticlesPos.CheckedChanged += new System.EventHandler(this.pchkUseArticlesPos_CheckedChanged);
            // 
            // groupControl3
            // 
            this.groupControl3.AppearanceCaption.Options.UseFont = true;
            this.groupControl3.Controls.Add(this.chkUseGroups);
            this.groupControl3.Controls.Add(this.chkDescriptionDetails);
            this.groupControl3.Location = new System.Drawing.Point(321, 13);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(235, 106);
            this.groupControl3.TabIndex = 7;
            this.groupControl3.Text = "Allgemein";
            // 
            // chkUseGroups
            // 
            this.chkUseGroups.EditValue = true;
            this.chkUseGroups.Location = new System.Drawing.Point(22, 32);
            this.chkUseGroups.Name = "chkUseGroups";
            this.chkUseGroups.Properties.Appearance.Options.UseFont = true;
            this.chkUseGroups.Properties.Caption = "Gruppierung übernehmen";
            this.chkUseGroups.Size = new System.Drawing.Size(166, 19);
            this.chkUseGroups.TabIndex = 0;
            this.chkUseGroups.CheckedChanged += new System.EventHandler(this.chkUseGroups_CheckedChanged);
            // 
            // chkDescriptionDetails
            // 
            this.chkDescriptionDetails.EditValue = true;
            this.chkDescriptionDetails.Location = new System.Drawing.Point(22, 57);
            this.chkDescriptionDetails.Name = "chkDescriptionDetails";
            this.chkDescriptionDetails.Properties.Appearance.Options.UseFont = true;
            this.chkDescriptionDetails.Properties.Caption = "Langtexte übernehmen";
            this.chkDescriptionDetails.Size = new System.Drawing.Size(166, 19);
            this.chkDescriptionDetails.TabIndex = 1;
            // 
            // groupControl2
            // 
            this.groupControl2.AppearanceCaption.Options.UseFont = true;
            this.groupControl2.Controls.Add(this.pchkGroupingSum);
            this.groupControl2.Controls.Add(this.pchkRunningSum);
            this.groupControl2.Controls.Add(this.chkBuildSums);
            this.groupControl2.Location = new System.Drawing.Point(321, 125);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(235, 121);
            this.groupControl2.TabIndex = 6;
            this.groupControl2.Text = "Summen";
            // 
            // pchkGroupingSum
            // 
            this.pchkGroupingSum.EditValue = true;
            this.pchkGroupingSum.Location = new System.Drawing.Point(22, 82);
            this.pchkGroupingSum.Name = "pchkGroupingSum";
            this.pchkGroupingSum.Properties.Appearance.Options.UseFont = true;
            this.pchkGroupingSum.Properties.Caption = "als Gruppensumme";
            this.pchkGroupingSum.Size = new System.Drawing.Size(166, 19);
            this.pchkGroupingSum.TabIndex = 6;
            this.pchkGroupingSum.CheckedChanged += new System.EventHandler(this.pchkGroupingSum_CheckedChanged);
            // 
            // pchkRunningSum
            // 
            this.pchkRunningSum.Location = new System.Drawing.Point(22, 57);
            this.pchkRunningSum.Name = "pchkRunningSum";
            this.pchkRunningSum.Properties.Appearance.Options.UseFont = true;
            this.pchkRunningSum.Properties.Caption = "als laufende Summe";
            this.pchkRunningSum.Size = new System.Drawing.Size(166, 19);
            this.pchkRunningSum.TabIndex = 5;
            this.pchkRunningSum.CheckedChanged += new System.EventHandler(this.pchkRunningSum_CheckedChanged);
            // 
            // chkBuildSums
            // 
            this.chkBuildSums.EditValue = true;
            this.chkBuildSums.Location = new System.Drawing.Point(22, 32);
            this.chkBuildSums.Name = "chkBuildSums";
            this.chkBuildSums.Properties.Appearance.Options.UseFont = true;
            this.chkBuildSums.Properties.Caption = "Summenpositionen einfügen";
            this.chkBuildSums.Size = new System.Drawing.Size(192, 19);
            this.chkBuildSums.TabIndex = 4;
            this.chkBuildSums.CheckedChanged += new System.EventHandler(this.chkBuildSums_CheckedChanged);
            // 
            // groupControl1
            // 
            this.groupControl1.AppearanceCaption.Options.UseFont = true;
            this.groupControl1.Controls.Add(this.chkPricesDocument);
            this.groupControl1.Controls.Add(this.pchkUseOnlyPricedPos);
            this.groupControl1.Controls.Add(this.pcmbBooks);
            this.groupControl1.Controls.Add(this.chkUsePrices);
            this.groupControl1.Location = new System.Drawing.Point(18, 13);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(297, 138);
            this.groupControl1.TabIndex = 5;
            this.groupControl1.Text = "Preise";
            // 
            // chkPricesDocument
            // 
            this.chkPricesDocument.EditValue = true;
            this.chkPricesDocument.Location = new System.Drawing.Point(22, 32);
            this.chkPricesDocument.Name = "chkPricesDocument";
            this.chkPricesDocument.Properties.Appearance.Options.UseFont = true;
            this.chkPricesDocument.Properties.Caption = "Preise übernehmen";
            this.chkPricesDocument.Size = new System.Drawing.Size(127, 19);
            this.chkPricesDocument.TabIndex = 10;
            // 
            // pchkUseOnlyPricedPos
            // 
            this.pchkUseOnlyPricedPos.Location = new System.Drawing.Point(20, 110);
            this.pchkUseOnlyPricedPos.Name = "pchkUseOnlyPricedPos";
            this.pchkUseOnlyPricedPos.Properties.Appearance.Options.UseFont = true;
            this.pchkUseOnlyPricedPos.Properties.Caption = "nur ausgepriesene Positionen übernehmen";
            this.pchkUseOnlyPricedPos.Size = new System.Drawing.Size(272, 19);
            this.pchkUseOnlyPricedPos.TabIndex = 9;
            // 
            // pcmbBooks
            // 
            this.pcmbBooks.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pcmbBooks.DataField = "";
            this.pcmbBooks.DataSource = null;
            this.pcmbBooks.DisplayMember = "";
            this.pcmbBooks.EditValueAsSelected = false;
            this.pcmbBooks.Location = new System.Drawing.Point(59, 80);
            this.pcmbBooks.MaxLength = 0;
            this.pcmbBooks.Name = "pcmbBooks";
            this.pcmbBooks.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbBooks.ReadOnly = false;
            this.pcmbBooks.Size = new System.Drawing.Size(194, 20);
            this.pcmbBooks.TabIndex = 7;
            this.pcmbBooks.TypeCode = 0;
            this.pcmbBooks.UseParentFont = true;
            this.pcmbBooks.ValueMember = "";
            // 
            // chkUsePrices
            // 
            this.chkUsePrices.EditValue = true;
            this.chkUsePrices.Location = new System.Drawing.Point(22, 54);
            this.chkUsePrices.Name = "chkUsePrices";
            this.chkUsePrices.Properties.Appearance.Options.UseFont = true;
            this.chkUsePrices.Properties.Caption = "Preise abgleichen mit Leistungsbuch";
            this.chkUsePrices.Size = new System.Drawing.Size(241, 19);
            this.chkUsePrices.TabIndex = 6;
            this.chkUsePrices.CheckedChanged += new System.EventHandler(this.chkUsePrices_CheckedChanged);
            // 
            // lblCurrentEvent
            // 
            this.lblCurrentEvent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblCurrentEvent.Location = new System.Drawing.Point(23, 256);
            this.lblCurrentEvent.Name = "lblCurrentEvent";
            this.lblCurrentEvent.Size = new System.Drawing.Size(12, 13);
            this.lblCurrentEvent.TabIndex = 3;
            this.lblCurrentEvent.Text = "...";
            // 
            // progressBarControl2
            // 
            this.progressBarControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarControl2.Location = new System.Drawing.Point(3, 275);
            this.progressBarControl2.Name = "progressBarControl2";
            this.progressBarControl2.Size = new System.Drawing.Size(552, 18);
            this.progressBarControl2.TabIndex = 2;
            // 
            // wizardPage4
            // 
            this.wizardPage4.Controls.Add(this.labelControl18);
            this.wizardPage4.Controls.Add(this.labelControl19);
            this.wizardPage4.Controls.Add(this.ptxtSurchargeSalary);
            this.wizardPage4.Controls.Add(this.labelControl17);
            this.wizardPage4.Controls.Add(this.labelControl16);
            this.wizardPage4.Controls.Add(this.ptxtSurchargeMaterial);
            this.wizardPage4.Controls.Add(this.pchk_UseSalesPrice);
            this.wizardPage4.Controls.Add(this.pchk_OverwriteTexts);
            this.wizardPage4.DescriptionText = "Setzen Sie hier die gewünschten Optionen um den Import der Daten anzupassen. Ansc" +
                "hließend klicken Sie auf Weiter.";
            this.wizardPage4.Name = "wizardPage4";
            this.wizardPage4.Size = new System.Drawing.Size(558, 296);
            this.wizardPage4.Text = "Önorm Importanpassung auf den Leistungsstamm";
            // 
            // labelControl18
            // 
            this.labelControl18.Appearance.Options.UseFont = true;
            this.labelControl18.Location = new System.Drawing.Point(252, 117);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(11, 13);
            this.labelControl18.TabIndex = 10;
            this.labelControl18.Text = "%";
            // 
            // labelControl19
            // 
            this.labelControl19.Appearance.Options.UseFont = true;
            this.labelControl19.Location = new System.Drawing.Point(17, 117);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(132, 13);
            this.labelControl19.TabIndex = 9;
            this.labelControl19.Text = "zusätzlicher Aufschlag Lohn";
            // 
            // ptxtSurchargeSalary
            // 
            this.ptxtSurchargeSalary.DataField = "";
            this.ptxtSurchargeSalary.Location = new System.Drawing.Point(195, 114);
            this.ptxtSurchargeSalary.MaxLength = 0;
            this.ptxtSurchargeSalary.Name = "ptxtSurchargeSalary";
            this.ptxtSurchargeSalary.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtSurchargeSalary.Size = new System.Drawing.Size(51, 20);
            this.ptxtSurchargeSalary.TabIndex = 8;
            this.ptxtSurchargeSalary.TypeCode = 0;
            this.ptxtSurchargeSalary.UseParentFont = true;
            // 
            // labelControl17
            // 
            this.labelControl17.Appearance.Options.UseFont = true;
            this.labelControl17.Location = new System.Drawing.Point(252, 88);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(11, 13);
            this.labelControl17.TabIndex = 7;
            this.labelControl17.Text = "%";
            // 
            // labelControl16
            // 
            this.labelControl16.Appearance.Options.UseFont = true;
            this.labelControl16.Location = new System.Drawing.Point(17, 88);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(147, 13);
            this.labelControl16.TabIndex = 6;
            this.labelControl16.Text = "zusätzlicher Aufschlag Material";
            // 
            // ptxtSurchargeMaterial
            // 
            this.ptxtSurchargeMaterial.DataField = "";
            this.ptxtSurchargeMaterial.Location = new System.Drawing.Point(195, 85);
            this.ptxtSurchargeMaterial.MaxLength = 0;
            this.ptxtSurchargeMaterial.Name = "ptxtSurchargeMaterial";
            this.ptxtSurchargeMaterial.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtSurchargeMaterial.Size = new System.Drawing.Size(51, 20);
            this.ptxtSurchargeMaterial.TabIndex = 5;
            this.ptxtSurchargeMaterial.TypeCode = 0;
            this.ptxtSurchargeMaterial.UseParentFont = true;
            // 
            // pchk_UseSalesPrice
            // 
            this.pchk_UseSalesPrice.EditValue = true;
            this.pchk_UseSalesPrice.Location = new System.Drawing.Point(15, 50);
            this.pchk_UseSalesPrice.Name = "pchk_UseSalesPrice";
            this.pchk_UseSalesPrice.Properties.Appearance.Options.UseFont = true;
            this.pchk_UseSalesPrice.Properties.Caption = "Verkaufspreise anlegen";
            this.pchk_UseSalesPrice.Size = new System.Drawing.Size(206, 19);
            this.pchk_UseSalesPrice.TabIndex = 4;
            // 
            // pchk_OverwriteTexts
            // 
            this.pchk_OverwriteTexts.EditValue = true;
            this.pchk_OverwriteTexts.Location = new System.Drawing.Point(15, 25);
            this.pchk_OverwriteTexts.Name = "pchk_OverwriteTexts";
            this.pchk_OverwriteTexts.Properties.Appearance.Options.UseFont = true;
            this.pchk_OverwriteTexts.Properties.Caption = "vorhandene Texte überschreiben";
            this.pchk_OverwriteTexts.Size = new System.Drawing.Size(206, 19);
            this.pchk_OverwriteTexts.TabIndex = 3;
            // 
            // frmExchangeOenorm
            // 
            this.ClientSize = new System.Drawing.Size(590, 441);
            this.Controls.Add(this.wizardControl1);
            this.Name = "frmExchangeOenorm";
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Önorm A2063 Import";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmExchangeOenorm_FormClosing);
            this.Load += new System.EventHandler(this.frmExchangeOenorm_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmExchangeOenorm_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            this.wizardPage1.ResumeLayout(false);
            this.wizardPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlFileDetails)).EndInit();
            this.groupControlFileDetails.ResumeLayout(false);
            this.groupControlFileDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLeistungsgruppen.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtObergruppen.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHauptgruppen.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrginalfile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProgramSystem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAttributes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtElements.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAnzahlZeilen.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProjekt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFirma.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVorhaben.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtErstelltam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilePath.Properties)).EndInit();
            this.completionWizardPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl3.Properties)).EndInit();
            this.wizardPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.advBandedGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.wizardPage3.ResumeLayout(false);
            this.wizardPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).EndInit();
            this.groupControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pchkUseSpecificationsPos.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkUseArticlesPos.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkUseGroups.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDescriptionDetails.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pchkGroupingSum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkRunningSum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBuildSums.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkPricesDocument.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkUseOnlyPricedPos.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbBooks.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUsePrices.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl2.Properties)).EndInit();
            this.wizardPage4.ResumeLayout(false);
            this.wizardPage4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSurchargeSalary.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSurchargeMaterial.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchk_UseSalesPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchk_OverwriteTexts.Properties)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
