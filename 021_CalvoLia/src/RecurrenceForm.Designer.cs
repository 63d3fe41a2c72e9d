namespace CalvoLia
{
    partial class RecurrenceForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecurrenceForm));
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.dateEditEndsOn = new DevExpress.XtraEditors.DateEdit();
            this.txtOccurentCount = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.checkEditEndsOn = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditEndsAfter = new DevExpress.XtraEditors.CheckEdit();
            this.dateEditStart = new DevExpress.XtraEditors.DateEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.radioGroupTyps = new DevExpress.XtraEditors.RadioGroup();
            this.panelControlRecurrenceControls = new DevExpress.XtraEditors.PanelControl();
            this.yearlyRecurrenceControl1 = new DevExpress.XtraEditors.PanelControl();
            this.cmbYearlySpecificDatePartThree = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtYearlyAdjustedValue = new DevExpress.XtraEditors.TextEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.cmbYearlySpecificDatePartTwo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbYearlySpecificDatePartOne = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cboYearEveryMonth = new DevExpress.XtraEditors.ComboBoxEdit();
            this.radioYearlyCustom = new DevExpress.XtraEditors.CheckEdit();
            this.txtYearEvery = new DevExpress.XtraEditors.TextEdit();
            this.radioYearlyEvery = new DevExpress.XtraEditors.CheckEdit();
            this.monthlyRecurrenceControl1 = new DevExpress.XtraEditors.PanelControl();
            this.txtMonthlyAdjustedValue = new DevExpress.XtraEditors.TextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.txtMonthlyMonth = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.cmbMonthlyCounter2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbMonthlyCounter = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtWeeklyMonth = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.chkMonthlyEvery = new DevExpress.XtraEditors.CheckEdit();
            this.txtWeeklyDay = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.chkMonthlyDay = new DevExpress.XtraEditors.CheckEdit();
            this.weeklyRecurrenceControl1 = new DevExpress.XtraEditors.PanelControl();
            this.chkSaturday = new DevExpress.XtraEditors.CheckEdit();
            this.chkFriday = new DevExpress.XtraEditors.CheckEdit();
            this.chkThursday = new DevExpress.XtraEditors.CheckEdit();
            this.chkWednesday = new DevExpress.XtraEditors.CheckEdit();
            this.chkTuesday = new DevExpress.XtraEditors.CheckEdit();
            this.chkMonday = new DevExpress.XtraEditors.CheckEdit();
            this.txtWeeklyRegenXWeeks = new DevExpress.XtraEditors.TextEdit();
            this.chkSunday = new DevExpress.XtraEditors.CheckEdit();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.dailyRecurrenceControl1 = new DevExpress.XtraEditors.PanelControl();
            this.chkEveryWeekday = new DevExpress.XtraEditors.CheckEdit();
            this.txtDailyEveryDay = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.chkAllXDays = new DevExpress.XtraEditors.CheckEdit();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.imageList32 = new System.Windows.Forms.ImageList(this.components);
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.TabPageDefinition = new DevExpress.XtraTab.XtraTabPage();
            this.TabPagePreview = new DevExpress.XtraTab.XtraTabPage();
            this.lstDates = new DevExpress.XtraEditors.ListBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditEndsOn.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditEndsOn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOccurentCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditEndsOn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditEndsAfter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditStart.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditStart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupTyps.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlRecurrenceControls)).BeginInit();
            this.panelControlRecurrenceControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.yearlyRecurrenceControl1)).BeginInit();
            this.yearlyRecurrenceControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbYearlySpecificDatePartThree.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtYearlyAdjustedValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbYearlySpecificDatePartTwo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbYearlySpecificDatePartOne.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboYearEveryMonth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioYearlyCustom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtYearEvery.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioYearlyEvery.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monthlyRecurrenceControl1)).BeginInit();
            this.monthlyRecurrenceControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMonthlyAdjustedValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMonthlyMonth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMonthlyCounter2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMonthlyCounter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWeeklyMonth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMonthlyEvery.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWeeklyDay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMonthlyDay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.weeklyRecurrenceControl1)).BeginInit();
            this.weeklyRecurrenceControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkSaturday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFriday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkThursday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkWednesday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTuesday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMonday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWeeklyRegenXWeeks.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSunday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dailyRecurrenceControl1)).BeginInit();
            this.dailyRecurrenceControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEveryWeekday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDailyEveryDay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllXDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.TabPageDefinition.SuspendLayout();
            this.TabPagePreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstDates)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl2
            // 
            this.groupControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl2.Controls.Add(this.dateEditEndsOn);
            this.groupControl2.Controls.Add(this.txtOccurentCount);
            this.groupControl2.Controls.Add(this.labelControl4);
            this.groupControl2.Controls.Add(this.checkEditEndsOn);
            this.groupControl2.Controls.Add(this.checkEditEndsAfter);
            this.groupControl2.Controls.Add(this.dateEditStart);
            this.groupControl2.Controls.Add(this.labelControl3);
            this.groupControl2.Location = new System.Drawing.Point(5, 135);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(491, 81);
            this.groupControl2.TabIndex = 5;
            this.groupControl2.Text = "Seriendauer";
            // 
            // dateEditEndsOn
            // 
            this.dateEditEndsOn.EditValue = null;
            this.dateEditEndsOn.Location = new System.Drawing.Point(298, 51);
            this.dateEditEndsOn.Name = "dateEditEndsOn";
            this.dateEditEndsOn.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.dateEditEndsOn.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditEndsOn.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditEndsOn.Size = new System.Drawing.Size(100, 20);
            this.dateEditEndsOn.TabIndex = 7;
            // 
            // txtOccurentCount
            // 
            this.txtOccurentCount.Location = new System.Drawing.Point(298, 28);
            this.txtOccurentCount.Name = "txtOccurentCount";
            this.txtOccurentCount.Size = new System.Drawing.Size(31, 20);
            this.txtOccurentCount.TabIndex = 6;
            this.txtOccurentCount.EditValueChanged += new System.EventHandler(this.txtOccurentCount_EditValueChanged);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(335, 31);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(44, 13);
            this.labelControl4.TabIndex = 5;
            this.labelControl4.Text = "Terminen";
            // 
            // checkEditEndsOn
            // 
            this.checkEditEndsOn.Location = new System.Drawing.Point(203, 51);
            this.checkEditEndsOn.Name = "checkEditEndsOn";
            this.checkEditEndsOn.Properties.Caption = " endet am:";
            this.checkEditEndsOn.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkEditEndsOn.Size = new System.Drawing.Size(89, 19);
            this.checkEditEndsOn.TabIndex = 4;
            this.checkEditEndsOn.CheckedChanged += new System.EventHandler(this.checkEditEndsOn_CheckedChanged);
            // 
            // checkEditEndsAfter
            // 
            this.checkEditEndsAfter.Location = new System.Drawing.Point(203, 29);
            this.checkEditEndsAfter.Name = "checkEditEndsAfter";
            this.checkEditEndsAfter.Properties.Caption = " endet nach ";
            this.checkEditEndsAfter.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkEditEndsAfter.Size = new System.Drawing.Size(89, 19);
            this.checkEditEndsAfter.TabIndex = 3;
            this.checkEditEndsAfter.CheckedChanged += new System.EventHandler(this.checkEditEndsAfter_CheckedChanged);
            // 
            // dateEditStart
            // 
            this.dateEditStart.EditValue = null;
            this.dateEditStart.Location = new System.Drawing.Point(49, 31);
            this.dateEditStart.Name = "dateEditStart";
            this.dateEditStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditStart.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditStart.Size = new System.Drawing.Size(100, 20);
            this.dateEditStart.TabIndex = 1;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(7, 34);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(36, 13);
            this.labelControl3.TabIndex = 0;
            this.labelControl3.Text = "Beginn:";
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl1.Controls.Add(this.radioGroupTyps);
            this.groupControl1.Controls.Add(this.panelControlRecurrenceControls);
            this.groupControl1.Location = new System.Drawing.Point(5, 9);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(491, 116);
            this.groupControl1.TabIndex = 4;
            this.groupControl1.Text = "Serienmuster";
            // 
            // radioGroupTyps
            // 
            this.radioGroupTyps.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.radioGroupTyps.EditValue = 0;
            this.radioGroupTyps.Location = new System.Drawing.Point(7, 25);
            this.radioGroupTyps.Name = "radioGroupTyps";
            this.radioGroupTyps.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Täglich"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Wöchentlich"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Monatlich"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(3, "Jährlich")});
            this.radioGroupTyps.Size = new System.Drawing.Size(100, 86);
            this.radioGroupTyps.TabIndex = 0;
            this.radioGroupTyps.SelectedIndexChanged += new System.EventHandler(this.radioGroupTyps_SelectedIndexChanged);
            // 
            // panelControlRecurrenceControls
            // 
            this.panelControlRecurrenceControls.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControlRecurrenceControls.Controls.Add(this.yearlyRecurrenceControl1);
            this.panelControlRecurrenceControls.Controls.Add(this.monthlyRecurrenceControl1);
            this.panelControlRecurrenceControls.Controls.Add(this.weeklyRecurrenceControl1);
            this.panelControlRecurrenceControls.Controls.Add(this.dailyRecurrenceControl1);
            this.panelControlRecurrenceControls.Location = new System.Drawing.Point(113, 25);
            this.panelControlRecurrenceControls.Name = "panelControlRecurrenceControls";
            this.panelControlRecurrenceControls.Size = new System.Drawing.Size(372, 86);
            this.panelControlRecurrenceControls.TabIndex = 1;
            // 
            // yearlyRecurrenceControl1
            // 
            this.yearlyRecurrenceControl1.Controls.Add(this.cmbYearlySpecificDatePartThree);
            this.yearlyRecurrenceControl1.Controls.Add(this.txtYearlyAdjustedValue);
            this.yearlyRecurrenceControl1.Controls.Add(this.labelControl10);
            this.yearlyRecurrenceControl1.Controls.Add(this.labelControl11);
            this.yearlyRecurrenceControl1.Controls.Add(this.labelControl13);
            this.yearlyRecurrenceControl1.Controls.Add(this.cmbYearlySpecificDatePartTwo);
            this.yearlyRecurrenceControl1.Controls.Add(this.cmbYearlySpecificDatePartOne);
            this.yearlyRecurrenceControl1.Controls.Add(this.cboYearEveryMonth);
            this.yearlyRecurrenceControl1.Controls.Add(this.radioYearlyCustom);
            this.yearlyRecurrenceControl1.Controls.Add(this.txtYearEvery);
            this.yearlyRecurrenceControl1.Controls.Add(this.radioYearlyEvery);
            this.yearlyRecurrenceControl1.Location = new System.Drawing.Point(5, 51);
            this.yearlyRecurrenceControl1.Name = "yearlyRecurrenceControl1";
            this.yearlyRecurrenceControl1.Size = new System.Drawing.Size(126, 30);
            this.yearlyRecurrenceControl1.TabIndex = 11;
            // 
            // cmbYearlySpecificDatePartThree
            // 
            this.cmbYearlySpecificDatePartThree.Location = new System.Drawing.Point(268, 30);
            this.cmbYearlySpecificDatePartThree.Name = "cmbYearlySpecificDatePartThree";
            this.cmbYearlySpecificDatePartThree.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbYearlySpecificDatePartThree.Properties.Items.AddRange(new object[] {
            "Jänner",
            "Februar",
            "März",
            "April",
            "Mai",
            "Juni",
            "Juli",
            "August",
            "September",
            "Oktober",
            "November",
            "Dezember"});
            this.cmbYearlySpecificDatePartThree.Size = new System.Drawing.Size(85, 20);
            this.cmbYearlySpecificDatePartThree.TabIndex = 29;
            // 
            // txtYearlyAdjustedValue
            // 
            this.txtYearlyAdjustedValue.Location = new System.Drawing.Point(208, 52);
            this.txtYearlyAdjustedValue.Name = "txtYearlyAdjustedValue";
            this.txtYearlyAdjustedValue.Size = new System.Drawing.Size(31, 20);
            this.txtYearlyAdjustedValue.TabIndex = 28;
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(245, 55);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(32, 13);
            this.labelControl10.TabIndex = 27;
            this.labelControl10.Text = "Tag(e)";
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(143, 55);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(59, 13);
            this.labelControl11.TabIndex = 26;
            this.labelControl11.Text = " Plus / Minus";
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(245, 33);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(17, 13);
            this.labelControl13.TabIndex = 23;
            this.labelControl13.Text = "des";
            // 
            // cmbYearlySpecificDatePartTwo
            // 
            this.cmbYearlySpecificDatePartTwo.Location = new System.Drawing.Point(154, 29);
            this.cmbYearlySpecificDatePartTwo.Name = "cmbYearlySpecificDatePartTwo";
            this.cmbYearlySpecificDatePartTwo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbYearlySpecificDatePartTwo.Properties.Items.AddRange(new object[] {
            "Tag",
            "Wochentag",
            "Wochenende",
            "Sonntag",
            "Montag",
            "Dienstag",
            "Mittwoch",
            "Donnerstag",
            "Freitag",
            "Samstag"});
            this.cmbYearlySpecificDatePartTwo.Size = new System.Drawing.Size(85, 20);
            this.cmbYearlySpecificDatePartTwo.TabIndex = 22;
            // 
            // cmbYearlySpecificDatePartOne
            // 
            this.cmbYearlySpecificDatePartOne.Location = new System.Drawing.Point(63, 29);
            this.cmbYearlySpecificDatePartOne.Name = "cmbYearlySpecificDatePartOne";
            this.cmbYearlySpecificDatePartOne.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbYearlySpecificDatePartOne.Properties.Items.AddRange(new object[] {
            "Ersten",
            "Zweiten",
            "Dritten",
            "Vierten",
            "Letzten"});
            this.cmbYearlySpecificDatePartOne.Size = new System.Drawing.Size(85, 20);
            this.cmbYearlySpecificDatePartOne.TabIndex = 21;
            // 
            // cboYearEveryMonth
            // 
            this.cboYearEveryMonth.Location = new System.Drawing.Point(100, 5);
            this.cboYearEveryMonth.Name = "cboYearEveryMonth";
            this.cboYearEveryMonth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboYearEveryMonth.Properties.Items.AddRange(new object[] {
            "Jänner",
            "Februar",
            "März",
            "April",
            "Mai",
            "Juni",
            "Juli",
            "August",
            "September",
            "Oktober",
            "November",
            "Dezember"});
            this.cboYearEveryMonth.Size = new System.Drawing.Size(85, 20);
            this.cboYearEveryMonth.TabIndex = 14;
            // 
            // radioYearlyCustom
            // 
            this.radioYearlyCustom.Location = new System.Drawing.Point(5, 30);
            this.radioYearlyCustom.Name = "radioYearlyCustom";
            this.radioYearlyCustom.Properties.Caption = " der";
            this.radioYearlyCustom.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radioYearlyCustom.Size = new System.Drawing.Size(47, 19);
            this.radioYearlyCustom.TabIndex = 10;
            this.radioYearlyCustom.CheckedChanged += new System.EventHandler(this.radioYearlyCustom_CheckedChanged);
            // 
            // txtYearEvery
            // 
            this.txtYearEvery.Location = new System.Drawing.Point(63, 5);
            this.txtYearEvery.Name = "txtYearEvery";
            this.txtYearEvery.Size = new System.Drawing.Size(31, 20);
            this.txtYearEvery.TabIndex = 9;
            // 
            // radioYearlyEvery
            // 
            this.radioYearlyEvery.EditValue = true;
            this.radioYearlyEvery.Location = new System.Drawing.Point(5, 5);
            this.radioYearlyEvery.Name = "radioYearlyEvery";
            this.radioYearlyEvery.Properties.Caption = " jeden";
            this.radioYearlyEvery.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radioYearlyEvery.Size = new System.Drawing.Size(89, 19);
            this.radioYearlyEvery.TabIndex = 7;
            this.radioYearlyEvery.CheckedChanged += new System.EventHandler(this.radioYearlyEvery_CheckedChanged);
            // 
            // monthlyRecurrenceControl1
            // 
            this.monthlyRecurrenceControl1.Controls.Add(this.txtMonthlyAdjustedValue);
            this.monthlyRecurrenceControl1.Controls.Add(this.labelControl8);
            this.monthlyRecurrenceControl1.Controls.Add(this.labelControl9);
            this.monthlyRecurrenceControl1.Controls.Add(this.txtMonthlyMonth);
            this.monthlyRecurrenceControl1.Controls.Add(this.labelControl6);
            this.monthlyRecurrenceControl1.Controls.Add(this.labelControl7);
            this.monthlyRecurrenceControl1.Controls.Add(this.cmbMonthlyCounter2);
            this.monthlyRecurrenceControl1.Controls.Add(this.cmbMonthlyCounter);
            this.monthlyRecurrenceControl1.Controls.Add(this.txtWeeklyMonth);
            this.monthlyRecurrenceControl1.Controls.Add(this.labelControl5);
            this.monthlyRecurrenceControl1.Controls.Add(this.chkMonthlyEvery);
            this.monthlyRecurrenceControl1.Controls.Add(this.txtWeeklyDay);
            this.monthlyRecurrenceControl1.Controls.Add(this.labelControl2);
            this.monthlyRecurrenceControl1.Controls.Add(this.chkMonthlyDay);
            this.monthlyRecurrenceControl1.Location = new System.Drawing.Point(203, 51);
            this.monthlyRecurrenceControl1.Name = "monthlyRecurrenceControl1";
            this.monthlyRecurrenceControl1.Size = new System.Drawing.Size(101, 33);
            this.monthlyRecurrenceControl1.TabIndex = 11;
            // 
            // txtMonthlyAdjustedValue
            // 
            this.txtMonthlyAdjustedValue.Location = new System.Drawing.Point(198, 52);
            this.txtMonthlyAdjustedValue.Name = "txtMonthlyAdjustedValue";
            this.txtMonthlyAdjustedValue.Size = new System.Drawing.Size(31, 20);
            this.txtMonthlyAdjustedValue.TabIndex = 20;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(235, 55);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(32, 13);
            this.labelControl8.TabIndex = 19;
            this.labelControl8.Text = "Tag(e)";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(133, 55);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(59, 13);
            this.labelControl9.TabIndex = 18;
            this.labelControl9.Text = " Plus / Minus";
            // 
            // txtMonthlyMonth
            // 
            this.txtMonthlyMonth.Location = new System.Drawing.Point(283, 30);
            this.txtMonthlyMonth.Name = "txtMonthlyMonth";
            this.txtMonthlyMonth.Size = new System.Drawing.Size(31, 20);
            this.txtMonthlyMonth.TabIndex = 17;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(322, 33);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(44, 13);
            this.labelControl6.TabIndex = 16;
            this.labelControl6.Text = "Monat(e)";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(235, 33);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(44, 13);
            this.labelControl7.TabIndex = 15;
            this.labelControl7.Text = "an jedem";
            // 
            // cmbMonthlyCounter2
            // 
            this.cmbMonthlyCounter2.Location = new System.Drawing.Point(144, 29);
            this.cmbMonthlyCounter2.Name = "cmbMonthlyCounter2";
            this.cmbMonthlyCounter2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbMonthlyCounter2.Properties.Items.AddRange(new object[] {
            "Tag",
            "Wochentag",
            "Wochenende",
            "Sonntag",
            "Montag",
            "Dienstag",
            "Mittwoch",
            "Donnerstag",
            "Freitag",
            "Samstag"});
            this.cmbMonthlyCounter2.Size = new System.Drawing.Size(85, 20);
            this.cmbMonthlyCounter2.TabIndex = 14;
            // 
            // cmbMonthlyCounter
            // 
            this.cmbMonthlyCounter.Location = new System.Drawing.Point(53, 29);
            this.cmbMonthlyCounter.Name = "cmbMonthlyCounter";
            this.cmbMonthlyCounter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbMonthlyCounter.Properties.Items.AddRange(new object[] {
            "Ersten",
            "Zweiten",
            "Dritten",
            "Vierten",
            "Letzten"});
            this.cmbMonthlyCounter.Size = new System.Drawing.Size(85, 20);
            this.cmbMonthlyCounter.TabIndex = 13;
            // 
            // txtWeeklyMonth
            // 
            this.txtWeeklyMonth.Location = new System.Drawing.Point(138, 4);
            this.txtWeeklyMonth.Name = "txtWeeklyMonth";
            this.txtWeeklyMonth.Size = new System.Drawing.Size(31, 20);
            this.txtWeeklyMonth.TabIndex = 12;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(177, 7);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(44, 13);
            this.labelControl5.TabIndex = 11;
            this.labelControl5.Text = "Monat(e)";
            // 
            // chkMonthlyEvery
            // 
            this.chkMonthlyEvery.Location = new System.Drawing.Point(5, 30);
            this.chkMonthlyEvery.Name = "chkMonthlyEvery";
            this.chkMonthlyEvery.Properties.Caption = " der";
            this.chkMonthlyEvery.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkMonthlyEvery.Size = new System.Drawing.Size(42, 19);
            this.chkMonthlyEvery.TabIndex = 10;
            this.chkMonthlyEvery.CheckedChanged += new System.EventHandler(this.chkMonthlyEvery_CheckedChanged);
            // 
            // txtWeeklyDay
            // 
            this.txtWeeklyDay.Location = new System.Drawing.Point(53, 4);
            this.txtWeeklyDay.Name = "txtWeeklyDay";
            this.txtWeeklyDay.Size = new System.Drawing.Size(31, 20);
            this.txtWeeklyDay.TabIndex = 9;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(90, 7);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(44, 13);
            this.labelControl2.TabIndex = 8;
            this.labelControl2.Text = "an jedem";
            // 
            // chkMonthlyDay
            // 
            this.chkMonthlyDay.EditValue = true;
            this.chkMonthlyDay.Location = new System.Drawing.Point(5, 5);
            this.chkMonthlyDay.Name = "chkMonthlyDay";
            this.chkMonthlyDay.Properties.Caption = " Tag";
            this.chkMonthlyDay.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkMonthlyDay.Size = new System.Drawing.Size(89, 19);
            this.chkMonthlyDay.TabIndex = 7;
            this.chkMonthlyDay.CheckedChanged += new System.EventHandler(this.chkMonthlyDay_CheckedChanged);
            // 
            // weeklyRecurrenceControl1
            // 
            this.weeklyRecurrenceControl1.Controls.Add(this.chkSaturday);
            this.weeklyRecurrenceControl1.Controls.Add(this.chkFriday);
            this.weeklyRecurrenceControl1.Controls.Add(this.chkThursday);
            this.weeklyRecurrenceControl1.Controls.Add(this.chkWednesday);
            this.weeklyRecurrenceControl1.Controls.Add(this.chkTuesday);
            this.weeklyRecurrenceControl1.Controls.Add(this.chkMonday);
            this.weeklyRecurrenceControl1.Controls.Add(this.txtWeeklyRegenXWeeks);
            this.weeklyRecurrenceControl1.Controls.Add(this.chkSunday);
            this.weeklyRecurrenceControl1.Controls.Add(this.label14);
            this.weeklyRecurrenceControl1.Controls.Add(this.label13);
            this.weeklyRecurrenceControl1.Location = new System.Drawing.Point(194, 14);
            this.weeklyRecurrenceControl1.Name = "weeklyRecurrenceControl1";
            this.weeklyRecurrenceControl1.Size = new System.Drawing.Size(113, 29);
            this.weeklyRecurrenceControl1.TabIndex = 11;
            // 
            // chkSaturday
            // 
            this.chkSaturday.Location = new System.Drawing.Point(145, 52);
            this.chkSaturday.Name = "chkSaturday";
            this.chkSaturday.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.chkSaturday.Properties.Appearance.Options.UseForeColor = true;
            this.chkSaturday.Properties.Caption = "Samstag";
            this.chkSaturday.Size = new System.Drawing.Size(67, 19);
            this.chkSaturday.TabIndex = 26;
            // 
            // chkFriday
            // 
            this.chkFriday.Location = new System.Drawing.Point(83, 52);
            this.chkFriday.Name = "chkFriday";
            this.chkFriday.Properties.Caption = "Freitag";
            this.chkFriday.Size = new System.Drawing.Size(67, 19);
            this.chkFriday.TabIndex = 25;
            // 
            // chkThursday
            // 
            this.chkThursday.Location = new System.Drawing.Point(7, 52);
            this.chkThursday.Name = "chkThursday";
            this.chkThursday.Properties.Caption = "Donnerstag";
            this.chkThursday.Size = new System.Drawing.Size(82, 19);
            this.chkThursday.TabIndex = 24;
            // 
            // chkWednesday
            // 
            this.chkWednesday.Location = new System.Drawing.Point(145, 29);
            this.chkWednesday.Name = "chkWednesday";
            this.chkWednesday.Properties.Caption = "Mittwoch";
            this.chkWednesday.Size = new System.Drawing.Size(67, 19);
            this.chkWednesday.TabIndex = 23;
            // 
            // chkTuesday
            // 
            this.chkTuesday.Location = new System.Drawing.Point(83, 29);
            this.chkTuesday.Name = "chkTuesday";
            this.chkTuesday.Properties.Caption = "Dienstag";
            this.chkTuesday.Size = new System.Drawing.Size(67, 19);
            this.chkTuesday.TabIndex = 22;
            // 
            // chkMonday
            // 
            this.chkMonday.Location = new System.Drawing.Point(7, 29);
            this.chkMonday.Name = "chkMonday";
            this.chkMonday.Properties.Caption = "Montag";
            this.chkMonday.Size = new System.Drawing.Size(67, 19);
            this.chkMonday.TabIndex = 21;
            // 
            // txtWeeklyRegenXWeeks
            // 
            this.txtWeeklyRegenXWeeks.EditValue = "1";
            this.txtWeeklyRegenXWeeks.Location = new System.Drawing.Point(43, 5);
            this.txtWeeklyRegenXWeeks.Name = "txtWeeklyRegenXWeeks";
            this.txtWeeklyRegenXWeeks.Size = new System.Drawing.Size(31, 20);
            this.txtWeeklyRegenXWeeks.TabIndex = 8;
            // 
            // chkSunday
            // 
            this.chkSunday.Location = new System.Drawing.Point(218, 54);
            this.chkSunday.Name = "chkSunday";
            this.chkSunday.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.chkSunday.Properties.Appearance.Options.UseForeColor = true;
            this.chkSunday.Properties.Caption = "Sonntag";
            this.chkSunday.Size = new System.Drawing.Size(67, 19);
            this.chkSunday.TabIndex = 20;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(85, 8);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(75, 13);
            this.label14.TabIndex = 6;
            this.label14.Text = "Woche(n) am:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 8);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(23, 13);
            this.label13.TabIndex = 4;
            this.label13.Text = "alle";
            // 
            // dailyRecurrenceControl1
            // 
            this.dailyRecurrenceControl1.Controls.Add(this.chkEveryWeekday);
            this.dailyRecurrenceControl1.Controls.Add(this.txtDailyEveryDay);
            this.dailyRecurrenceControl1.Controls.Add(this.labelControl1);
            this.dailyRecurrenceControl1.Controls.Add(this.chkAllXDays);
            this.dailyRecurrenceControl1.Location = new System.Drawing.Point(5, 14);
            this.dailyRecurrenceControl1.Name = "dailyRecurrenceControl1";
            this.dailyRecurrenceControl1.Size = new System.Drawing.Size(136, 25);
            this.dailyRecurrenceControl1.TabIndex = 0;
            // 
            // chkEveryWeekday
            // 
            this.chkEveryWeekday.Location = new System.Drawing.Point(5, 30);
            this.chkEveryWeekday.Name = "chkEveryWeekday";
            this.chkEveryWeekday.Properties.Caption = " jeden Wochentag";
            this.chkEveryWeekday.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkEveryWeekday.Size = new System.Drawing.Size(126, 19);
            this.chkEveryWeekday.TabIndex = 10;
            this.chkEveryWeekday.CheckedChanged += new System.EventHandler(this.chkEveryWeekday_CheckedChanged);
            // 
            // txtDailyEveryDay
            // 
            this.txtDailyEveryDay.Location = new System.Drawing.Point(53, 4);
            this.txtDailyEveryDay.Name = "txtDailyEveryDay";
            this.txtDailyEveryDay.Size = new System.Drawing.Size(31, 20);
            this.txtDailyEveryDay.TabIndex = 9;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(90, 7);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(24, 13);
            this.labelControl1.TabIndex = 8;
            this.labelControl1.Text = "Tage";
            // 
            // chkAllXDays
            // 
            this.chkAllXDays.EditValue = true;
            this.chkAllXDays.Location = new System.Drawing.Point(5, 5);
            this.chkAllXDays.Name = "chkAllXDays";
            this.chkAllXDays.Properties.Caption = " alle";
            this.chkAllXDays.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkAllXDays.Size = new System.Drawing.Size(89, 19);
            this.chkAllXDays.TabIndex = 7;
            this.chkAllXDays.CheckedChanged += new System.EventHandler(this.chkAllXDays_CheckedChanged);
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.ImageIndex = 1;
            this.btnCheck.ImageList = this.imageList32;
            this.btnCheck.Location = new System.Drawing.Point(465, 264);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Übernehmen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnCheck.SuperTip = superToolTip1;
            this.btnCheck.TabIndex = 19;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // imageList32
            // 
            this.imageList32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList32.ImageStream")));
            this.imageList32.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList32.Images.SetKeyName(0, "Close");
            this.imageList32.Images.SetKeyName(1, "OK");
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.ImageIndex = 0;
            this.btnCancel.ImageList = this.imageList32;
            this.btnCancel.Location = new System.Drawing.Point(419, 264);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Abbrechen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnCancel.SuperTip = superToolTip2;
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xtraTabControl1.Location = new System.Drawing.Point(5, 6);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.TabPageDefinition;
            this.xtraTabControl1.Size = new System.Drawing.Size(506, 252);
            this.xtraTabControl1.TabIndex = 20;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.TabPageDefinition,
            this.TabPagePreview});
            this.xtraTabControl1.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.xtraTabControl1_SelectedPageChanging);
            // 
            // TabPageDefinition
            // 
            this.TabPageDefinition.Controls.Add(this.groupControl1);
            this.TabPageDefinition.Controls.Add(this.groupControl2);
            this.TabPageDefinition.Name = "TabPageDefinition";
            this.TabPageDefinition.Size = new System.Drawing.Size(499, 223);
            this.TabPageDefinition.Text = "Definition";
            // 
            // TabPagePreview
            // 
            this.TabPagePreview.Controls.Add(this.lstDates);
            this.TabPagePreview.Name = "TabPagePreview";
            this.TabPagePreview.Size = new System.Drawing.Size(481, 223);
            this.TabPagePreview.Text = "Vorschau";
            // 
            // lstDates
            // 
            this.lstDates.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstDates.Location = new System.Drawing.Point(5, 3);
            this.lstDates.MultiColumn = true;
            this.lstDates.Name = "lstDates";
            this.lstDates.Size = new System.Drawing.Size(473, 217);
            this.lstDates.TabIndex = 0;
            // 
            // RecurrenceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(518, 310);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.btnCancel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RecurrenceForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Terminserie";
            this.Load += new System.EventHandler(this.RecurrenceForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditEndsOn.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditEndsOn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOccurentCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditEndsOn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditEndsAfter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditStart.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditStart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupTyps.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlRecurrenceControls)).EndInit();
            this.panelControlRecurrenceControls.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.yearlyRecurrenceControl1)).EndInit();
            this.yearlyRecurrenceControl1.ResumeLayout(false);
            this.yearlyRecurrenceControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbYearlySpecificDatePartThree.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtYearlyAdjustedValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbYearlySpecificDatePartTwo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbYearlySpecificDatePartOne.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboYearEveryMonth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioYearlyCustom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtYearEvery.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioYearlyEvery.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monthlyRecurrenceControl1)).EndInit();
            this.monthlyRecurrenceControl1.ResumeLayout(false);
            this.monthlyRecurrenceControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMonthlyAdjustedValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMonthlyMonth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMonthlyCounter2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMonthlyCounter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWeeklyMonth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMonthlyEvery.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWeeklyDay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMonthlyDay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.weeklyRecurrenceControl1)).EndInit();
            this.weeklyRecurrenceControl1.ResumeLayout(false);
            this.weeklyRecurrenceControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkSaturday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFriday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkThursday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkWednesday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTuesday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMonday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWeeklyRegenXWeeks.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSunday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dailyRecurrenceControl1)).EndInit();
            this.dailyRecurrenceControl1.ResumeLayout(false);
            this.dailyRecurrenceControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEveryWeekday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDailyEveryDay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllXDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.TabPageDefinition.ResumeLayout(false);
            this.TabPagePreview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstDates)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

    }
}
