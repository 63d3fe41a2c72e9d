namespace DbTools
{
    partial class frmSQLStatements
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSQLStatements));
            this.grpAdress = new DevExpress.XtraEditors.GroupControl();
            this.btnDeleteAllContacts = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteAllAdress = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteAllSuppliers = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteAllClients = new DevExpress.XtraEditors.SimpleButton();
            this.grpArticles = new DevExpress.XtraEditors.GroupControl();
            this.btnDeleteAllArticleTypes = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteAllArticleGoups = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteAllAssemblies = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteAllArticles = new DevExpress.XtraEditors.SimpleButton();
            this.grpObjects = new DevExpress.XtraEditors.GroupControl();
            this.btnDeleteObjectGroups = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteAllObjectHistory = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteAllObjectDetails = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteAllObjects = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.btnProtocoll = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteAllDetails = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteAllRecipients = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteAllDocuments = new DevExpress.XtraEditors.SimpleButton();
            this.TabControlOptions = new DevExpress.XtraTab.XtraTabControl();
            this.TabPageDelete = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.grpIndividual = new DevExpress.XtraEditors.GroupControl();
            this.txtValue2 = new DevExpress.XtraEditors.TextEdit();
            this.cmbCondition2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.cmbDataField2 = new ZallaFen.Controls.IO.SDComboBox();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.btnIndividualDelete = new DevExpress.XtraEditors.SimpleButton();
            this.txtValue = new DevExpress.XtraEditors.TextEdit();
            this.cmbCondition = new ZallaFen.Controls.IO.SDComboBox();
            this.lblField = new DevExpress.XtraEditors.LabelControl();
            this.cmbDataField = new ZallaFen.Controls.IO.SDComboBox();
            this.lblCondition = new DevExpress.XtraEditors.LabelControl();
            this.cmbDataTables = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblTable = new DevExpress.XtraEditors.LabelControl();
            this.TabPageUpdate = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.grpUpdateFix = new DevExpress.XtraEditors.GroupControl();
            this.btnProcessAppointments = new DevExpress.XtraEditors.SimpleButton();
            this.btnUpdateWorkingTimesPlanned = new DevExpress.XtraEditors.SimpleButton();
            this.btnUpdateInstrumentCompletelyProcessed = new DevExpress.XtraEditors.SimpleButton();
            this.btnUpdateInstrumentsPlanned = new DevExpress.XtraEditors.SimpleButton();
            this.btnUpdateWorkingTimes = new DevExpress.XtraEditors.SimpleButton();
            this.btnUpdateDocsPosVAT = new DevExpress.XtraEditors.SimpleButton();
            this.grpOwnUpdates = new DevExpress.XtraEditors.GroupControl();
            this.txtUpdateDataFieldValue = new DevExpress.XtraEditors.TextEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.grpUpdateConditions = new DevExpress.XtraEditors.GroupControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.cmbUpdateField1 = new ZallaFen.Controls.IO.SDComboBox();
            this.txtUpdateCondition2 = new DevExpress.XtraEditors.TextEdit();
            this.cmbUpdateCondition1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbUpdateCondition2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtUpdateCondition1 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.cmbUpdateField2 = new ZallaFen.Controls.IO.SDComboBox();
            this.cmbUpdateDataField = new ZallaFen.Controls.IO.SDComboBox();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.cmbUpdateTable = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.btnIndividualUpdate = new DevExpress.XtraEditors.SimpleButton();
            this.TabPageImport = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.lblImportDescription = new DevExpress.XtraEditors.LabelControl();
            this.progressBarControlPartImport = new DevExpress.XtraEditors.ProgressBarControl();
            this.btnStartImport = new DevExpress.XtraEditors.SimpleButton();
            this.progressBarControlImport = new DevExpress.XtraEditors.ProgressBarControl();
            this.btnImportFile = new DevExpress.XtraEditors.SimpleButton();
            this.txtFileImport = new DevExpress.XtraEditors.TextEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.cmbUpdateTableImport = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.TabPageOthers = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.btnSqlDBPerformance = new DevExpress.XtraEditors.SimpleButton();
            this.btnText2Varchar = new DevExpress.XtraEditors.SimpleButton();
            this.btnStockAnalysis = new DevExpress.XtraEditors.SimpleButton();
            this.btnSQLGerman = new DevExpress.XtraEditors.SimpleButton();
            this.btnChangeArticleLenght = new DevExpress.XtraEditors.SimpleButton();
            this.TabPageTableCount = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.lblTableInformation = new DevExpress.XtraEditors.MemoEdit();
            this.treeListFields = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumnCaption = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.grdDatas = new DevExpress.XtraGrid.GridControl();
            this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.cmbTableInfo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.TabPageInfos = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.btnConnectionString = new DevExpress.XtraEditors.SimpleButton();
            this.memInfos = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.grpAdress)).BeginInit();
            this.grpAdress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpArticles)).BeginInit();
            this.grpArticles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpObjects)).BeginInit();
            this.grpObjects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TabControlOptions)).BeginInit();
            this.TabControlOptions.SuspendLayout();
            this.TabPageDelete.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpIndividual)).BeginInit();
            this.grpIndividual.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtValue2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCondition2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDataField2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCondition.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDataField.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDataTables.Properties)).BeginInit();
            this.TabPageUpdate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpUpdateFix)).BeginInit();
            this.grpUpdateFix.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpOwnUpdates)).BeginInit();
            this.grpOwnUpdates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUpdateDataFieldValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpUpdateConditions)).BeginInit();
            this.grpUpdateConditions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbUpdateField1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUpdateCondition2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbUpdateCondition1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbUpdateCondition2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUpdateCondition1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbUpdateField2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbUpdateDataField.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbUpdateTable.Properties)).BeginInit();
            this.TabPageImport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControlPartImport.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControlImport.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFileImport.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbUpdateTableImport.Properties)).BeginInit();
            this.TabPageOthers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            this.TabPageTableCount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblTableInformation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListFields)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDatas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTableInfo.Properties)).BeginInit();
            this.TabPageInfos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memInfos.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // grpAdress
            // 
            resources.ApplyResources(this.grpAdress, "grpAdress");
            this.grpAdress.AppearanceCaption.Options.UseTextOptions = true;
            this.grpAdress.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.grpAdress.Controls.Add(this.btnDeleteAllContacts);
            this.grpAdress.Controls.Add(this.btnDeleteAllAdress);
            this.grpAdress.Controls.Add(this.btnDeleteAllSuppliers);
            this.grpAdress.Controls.Add(this.btnDeleteAllClients);
            this.grpAdress.Name = "grpAdress";
            // 
            // btnDeleteAllContacts
            // 
            resources.ApplyResources(this.btnDeleteAllContacts, "btnDeleteAllContacts");
            this.btnDeleteAllContacts.Name = "btnDeleteAllContacts";
            this.btnDeleteAllContacts.Click += new System.EventHandler(this.btnDeleteAllContacts_Click);
            // 
            // btnDeleteAllAdress
            // 
            resources.ApplyResources(this.btnDeleteAllAdress, "btnDeleteAllAdress");
            this.btnDeleteAllAdress.Name = "btnDeleteAllAdress";
            this.btnDeleteAllAdress.Click += new System.EventHandler(this.btnDeleteAllAdress_Click);
            // 
            // btnDeleteAllSuppliers
            // 
            resources.ApplyResources(this.btnDeleteAllSuppliers, "btnDeleteAllSuppliers");
            this.btnDeleteAllSuppliers.Name = "btnDeleteAllSuppliers";
            this.btnDeleteAllSuppliers.Click += new System.EventHandler(this.btnDeleteAllSuppliers_Click);
            // 
            // btnDeleteAllClients
            // 
            resources.ApplyResources(this.btnDeleteAllClients, "btnDeleteAllClients");
            this.btnDeleteAllClients.Name = "btnDeleteAllClients";
            this.btnDeleteAllClients.Click += new System.EventHandler(this.btnDeleteAllClients_Click);
            // 
            // grpArticles
            // 
            resources.ApplyResources(this.grpArticles, "grpArticles");
            this.grpArticles.AppearanceCaption.Options.UseTextOptions = true;
            this.grpArticles.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.grpArticles.Controls.Add(this.btnDeleteAllArticleTypes);
            this.grpArticles.Controls.Add(this.btnDeleteAllArticleGoups);
            this.grpArticles.Controls.Add(this.btnDeleteAllAssemblies);
            this.grpArticles.Controls.Add(this.btnDeleteAllArticles);
            this.grpArticles.Name = "grpArticles";
            // 
            // btnDeleteAllArticleTypes
            // 
            resources.ApplyResources(this.btnDeleteAllArticleTypes, "btnDeleteAllArticleTypes");
            this.btnDeleteAllArticleTypes.Name = "btnDeleteAllArticleTypes";
            this.btnDeleteAllArticleTypes.Click += new System.EventHandler(this.btnDeleteAllArticleTypes_Click);
            // 
            // btnDeleteAllArticleGoups
            // 
            resources.ApplyResources(this.btnDeleteAllArticleGoups, "btnDeleteAllArticleGoups");
            this.btnDeleteAllArticleGoups.Name = "btnDeleteAllArticleGoups";
            this.btnDeleteAllArticleGoups.Click += new System.EventHandler(this.btnDeleteAllArticleGoups_Click);
            // 
            // btnDeleteAllAssemblies
            // 
            resources.ApplyResources(this.btnDeleteAllAssemblies, "btnDeleteAllAssemblies");
            this.btnDeleteAllAssemblies.Name = "btnDeleteAllAssemblies";
            this.btnDeleteAllAssemblies.Click += new System.EventHandler(this.btnDeleteAllAssemblies_Click);
            // 
            // btnDeleteAllArticles
            // 
            resources.ApplyResources(this.btnDeleteAllArticles, "btnDeleteAllArticles");
            this.btnDeleteAllArticles.Name = "btnDeleteAllArticles";
            this.btnDeleteAllArticles.Click += new System.EventHandler(this.btnDeleteAllArticles_Click);
            // 
            // grpObjects
            // 
            resources.ApplyResources(this.grpObjects, "grpObjects");
            this.grpObjects.AppearanceCaption.Options.UseTextOptions = true;
            this.grpObjects.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.grpObjects.Controls.Add(this.btnDeleteObjectGroups);
            this.grpObjects.Controls.Add(this.btnDeleteAllObjectHistory);
            this.grpObjects.Controls.Add(this.btnDeleteAllObjectDetails);
            this.grpObjects.Controls.Add(this.btnDeleteAllObjects);
            this.grpObjects.Name = "grpObjects";
            // 
            // btnDeleteObjectGroups
            // 
            resources.ApplyResources(this.btnDeleteObjectGroups, "btnDeleteObjectGroups");
            this.btnDeleteObjectGroups.Name = "btnDeleteObjectGroups";
            this.btnDeleteObjectGroups.Click += new System.EventHandler(this.btnDeleteObjectGroups_Click);
            // 
            // btnDeleteAllObjectHistory
            // 
            resources.ApplyResources(this.btnDeleteAllObjectHistory, "btnDeleteAllObjectHistory");
            this.btnDeleteAllObjectHistory.Name = "btnDeleteAllObjectHistory";
            this.btnDeleteAllObjectHistory.Click += new System.EventHandler(this.btnDeleteAllObjectHistory_Click);
            // 
            // btnDeleteAllObjectDetails
            // 
            resources.ApplyResources(this.btnDeleteAllObjectDetails, "btnDeleteAllObjectDetails");
            this.btnDeleteAllObjectDetails.Name = "btnDeleteAllObjectDetails";
            this.btnDeleteAllObjectDetails.Click += new System.EventHandler(this.btnDeleteAllObjectDetails_Click);
            // 
            // btnDeleteAllObjects
            // 
            resources.ApplyResources(this.btnDeleteAllObjects, "btnDeleteAllObjects");
            this.btnDeleteAllObjects.Name = "btnDeleteAllObjects";
            this.btnDeleteAllObjects.Click += new System.EventHandler(this.btnDeleteAllObjects_Click);
            // 
            // groupControl1
            // 
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControl1.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControl1.Controls.Add(this.btnProtocoll);
            this.groupControl1.Controls.Add(this.btnDeleteAllDetails);
            this.groupControl1.Controls.Add(this.btnDeleteAllRecipients);
            this.groupControl1.Controls.Add(this.btnDeleteAllDocuments);
            this.groupControl1.Name = "groupControl1";
            // 
            // btnProtocoll
            // 
            resources.ApplyResources(this.btnProtocoll, "btnProtocoll");
            this.btnProtocoll.Name = "btnProtocoll";
            this.btnProtocoll.Click += new System.EventHandler(this.btnProtocoll_Click);
            // 
            // btnDeleteAllDetails
            // 
            resources.ApplyResources(this.btnDeleteAllDetails, "btnDeleteAllDetails");
            this.btnDeleteAllDetails.Name = "btnDeleteAllDetails";
            this.btnDeleteAllDetails.Click += new System.EventHandler(this.btnDeleteAllDetails_Click);
            // 
            // btnDeleteAllRecipients
            // 
            resources.ApplyResources(this.btnDeleteAllRecipients, "btnDeleteAllRecipients");
            this.btnDeleteAllRecipients.Name = "btnDeleteAllRecipients";
            this.btnDeleteAllRecipients.Click += new System.EventHandler(this.btnDeleteAllRecipients_Click);
            // 
            // btnDeleteAllDocuments
            // 
            resources.ApplyResources(this.btnDeleteAllDocuments, "btnDeleteAllDocuments");
            this.btnDeleteAllDocuments.Name = "btnDeleteAllDocuments";
            this.btnDeleteAllDocuments.Click += new System.EventHandler(this.btnDeleteAllDocuments_Click);
            // 
            // TabControlOptions
            // 
            resources.ApplyResources(this.TabControlOptions, "TabControlOptions");
            this.TabControlOptions.Name = "TabControlOptions";
            this.TabControlOptions.SelectedTabPage = this.TabPageDelete;
            this.TabControlOptions.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.TabPageDelete,
            this.TabPageUpdate,
            this.TabPageImport,
            this.TabPageOthers,
            this.TabPageTableCount,
            this.TabPageInfos});
            // 
            // TabPageDelete
            // 
            resources.ApplyResources(this.TabPageDelete, "TabPageDelete");
            this.TabPageDelete.Controls.Add(this.panelControl1);
            this.TabPageDelete.Name = "TabPageDelete";
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Controls.Add(this.grpIndividual);
            this.panelControl1.Controls.Add(this.grpAdress);
            this.panelControl1.Controls.Add(this.groupControl1);
            this.panelControl1.Controls.Add(this.grpArticles);
            this.panelControl1.Controls.Add(this.grpObjects);
            this.panelControl1.Name = "panelControl1";
            // 
            // grpIndividual
            // 
            resources.ApplyResources(this.grpIndividual, "grpIndividual");
            this.grpIndividual.AppearanceCaption.Options.UseTextOptions = true;
            this.grpIndividual.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.grpIndividual.Controls.Add(this.txtValue2);
            this.grpIndividual.Controls.Add(this.cmbCondition2);
            this.grpIndividual.Controls.Add(this.labelControl1);
            this.grpIndividual.Controls.Add(this.cmbDataField2);
            this.grpIndividual.Controls.Add(this.labelControl2);
            this.grpIndividual.Controls.Add(this.btnIndividualDelete);
            this.grpIndividual.Controls.Add(this.txtValue);
            this.grpIndividual.Controls.Add(this.cmbCondition);
            this.grpIndividual.Controls.Add(this.lblField);
            this.grpIndividual.Controls.Add(this.cmbDataField);
            this.grpIndividual.Controls.Add(this.lblCondition);
            this.grpIndividual.Controls.Add(this.cmbDataTables);
            this.grpIndividual.Controls.Add(this.lblTable);
            this.grpIndividual.Name = "grpIndividual";
            // 
            // txtValue2
            // 
            resources.ApplyResources(this.txtValue2, "txtValue2");
            this.txtValue2.Name = "txtValue2";
            this.txtValue2.Properties.AccessibleDescription = resources.GetString("txtValue2.Properties.AccessibleDescription");
            this.txtValue2.Properties.AccessibleName = resources.GetString("txtValue2.Properties.AccessibleName");
            this.txtValue2.Properties.AutoHeight = ((bool)(resources.GetObject("txtValue2.Properties.AutoHeight")));
            this.txtValue2.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtValue2.Properties.Mask.AutoComplete")));
            this.txtValue2.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtValue2.Properties.Mask.BeepOnError")));
            this.txtValue2.Properties.Mask.EditMask = resources.GetString("txtValue2.Properties.Mask.EditMask");
            this.txtValue2.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtValue2.Properties.Mask.IgnoreMaskBlank")));
            this.txtValue2.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtValue2.Properties.Mask.MaskType")));
            this.txtValue2.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtValue2.Properties.Mask.PlaceHolder")));
            this.txtValue2.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtValue2.Properties.Mask.SaveLiteral")));
            this.txtValue2.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtValue2.Properties.Mask.ShowPlaceHolders")));
            this.txtValue2.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtValue2.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtValue2.Properties.NullValuePrompt = resources.GetString("txtValue2.Properties.NullValuePrompt");
            // 
            // cmbCondition2
            // 
            resources.ApplyResources(this.cmbCondition2, "cmbCondition2");
            this.cmbCondition2.Name = "cmbCondition2";
            this.cmbCondition2.Properties.AccessibleDescription = resources.GetString("cmbCondition2.Properties.AccessibleDescription");
            this.cmbCondition2.Properties.AccessibleName = resources.GetString("cmbCondition2.Properties.AccessibleName");
            this.cmbCondition2.Properties.AutoHeight = ((bool)(resources.GetObject("cmbCondition2.Properties.AutoHeight")));
            this.cmbCondition2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbCondition2.Properties.Buttons"))))});
            this.cmbCondition2.Properties.NullValuePrompt = resources.GetString("cmbCondition2.Properties.NullValuePrompt");
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // cmbDataField2
            // 
            resources.ApplyResources(this.cmbDataField2, "cmbDataField2");
            this.cmbDataField2.Name = "cmbDataField2";
            this.cmbDataField2.Properties.AccessibleDescription = resources.GetString("cmbDataField2.Properties.AccessibleDescription");
            this.cmbDataField2.Properties.AccessibleName = resources.GetString("cmbDataField2.Properties.AccessibleName");
            this.cmbDataField2.Properties.AutoHeight = ((bool)(resources.GetObject("cmbDataField2.Properties.AutoHeight")));
            this.cmbDataField2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbDataField2.Properties.Buttons"))))});
            this.cmbDataField2.Properties.NullValuePrompt = resources.GetString("cmbDataField2.Properties.NullValuePrompt");
            this.cmbDataField2.SelectedIndexChanged += new System.EventHandler(this.cmbDataField2_SelectedIndexChanged);
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // btnIndividualDelete
            // 
            resources.ApplyResources(this.btnIndividualDelete, "btnIndividualDelete");
            this.btnIndividualDelete.Name = "btnIndividualDelete";
            this.btnIndividualDelete.Click += new System.EventHandler(this.btnIndividualDelete_Click);
            // 
            // txtValue
            // 
            resources.ApplyResources(this.txtValue, "txtValue");
            this.txtValue.Name = "txtValue";
            this.txtValue.Properties.AccessibleDescription = resources.GetString("txtValue.Properties.AccessibleDescription");
            this.txtValue.Properties.AccessibleName = resources.GetString("txtValue.Properties.AccessibleName");
            this.txtValue.Properties.AutoHeight = ((bool)(resources.GetObject("txtValue.Properties.AutoHeight")));
            this.txtValue.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtValue.Properties.Mask.AutoComplete")));
            this.txtValue.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtValue.Properties.Mask.BeepOnError")));
            this.txtValue.Properties.Mask.EditMask = resources.GetString("txtValue.Properties.Mask.EditMask");
            this.txtValue.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtValue.Properties.Mask.IgnoreMaskBlank")));
            this.txtValue.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtValue.Properties.Mask.MaskType")));
            this.txtValue.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtValue.Properties.Mask.PlaceHolder")));
            this.txtValue.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtValue.Properties.Mask.SaveLiteral")));
            this.txtValue.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtValue.Properties.Mask.ShowPlaceHolders")));
            this.txtValue.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtValue.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtValue.Properties.NullValuePrompt = resources.GetString("txtValue.Properties.NullValuePrompt");
            // 
            // cmbCondition
            // 
            resources.ApplyResources(this.cmbCondition, "cmbCondition");
            this.cmbCondition.Name = "cmbCondition";
            this.cmbCondition.Properties.AccessibleDescription = resources.GetString("cmbCondition.Properties.AccessibleDescription");
            this.cmbCondition.Properties.AccessibleName = resources.GetString("cmbCondition.Properties.AccessibleName");
            this.cmbCondition.Properties.AutoHeight = ((bool)(resources.GetObject("cmbCondition.Properties.AutoHeight")));
            this.cmbCondition.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbCondition.Properties.Buttons"))))});
            this.cmbCondition.Properties.NullValuePrompt = resources.GetString("cmbCondition.Properties.NullValuePrompt");
            // 
            // lblField
            // 
            resources.ApplyResources(this.lblField, "lblField");
            this.lblField.Name = "lblField";
            // 
            // cmbDataField
            // 
            resources.ApplyResources(this.cmbDataField, "cmbDataField");
            this.cmbDataField.Name = "cmbDataField";
            this.cmbDataField.Properties.AccessibleDescription = resources.GetString("cmbDataField.Properties.AccessibleDescription");
            this.cmbDataField.Properties.AccessibleName = resources.GetString("cmbDataField.Properties.AccessibleName");
            this.cmbDataField.Properties.AutoHeight = ((bool)(resources.GetObject("cmbDataField.Properties.AutoHeight")));
            this.cmbDataField.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbDataField.Properties.Buttons"))))});
            this.cmbDataField.Properties.NullValuePrompt = resources.GetString("cmbDataField.Properties.NullValuePrompt");
            this.cmbDataField.SelectedIndexChanged += new System.EventHandler(this.cmbDataField_SelectedIndexChanged);
            // 
            // lblCondition
            // 
            resources.ApplyResources(this.lblCondition, "lblCondition");
            this.lblCondition.Name = "lblCondition";
            // 
            // cmbDataTables
            // 
            resources.ApplyResources(this.cmbDataTables, "cmbDataTables");
            this.cmbDataTables.Name = "cmbDataTables";
            this.cmbDataTables.Properties.AccessibleDescription = resources.GetString("cmbDataTables.Properties.AccessibleDescription");
            this.cmbDataTables.Properties.AccessibleName = resources.GetString("cmbDataTables.Properties.AccessibleName");
            this.cmbDataTables.Properties.AutoHeight = ((bool)(resources.GetObject("cmbDataTables.Properties.AutoHeight")));
            this.cmbDataTables.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbDataTables.Properties.Buttons"))))});
            this.cmbDataTables.Properties.NullValuePrompt = resources.GetString("cmbDataTables.Properties.NullValuePrompt");
            this.cmbDataTables.SelectedIndexChanged += new System.EventHandler(this.cmbDataTables_SelectedIndexChanged);
            // 
            // lblTable
            // 
            resources.ApplyResources(this.lblTable, "lblTable");
            this.lblTable.Name = "lblTable";
            // 
            // TabPageUpdate
            // 
            resources.ApplyResources(this.TabPageUpdate, "TabPageUpdate");
            this.TabPageUpdate.Controls.Add(this.panelControl2);
            this.TabPageUpdate.Name = "TabPageUpdate";
            // 
            // panelControl2
            // 
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Controls.Add(this.grpUpdateFix);
            this.panelControl2.Controls.Add(this.grpOwnUpdates);
            this.panelControl2.Controls.Add(this.btnIndividualUpdate);
            this.panelControl2.Name = "panelControl2";
            // 
            // grpUpdateFix
            // 
            resources.ApplyResources(this.grpUpdateFix, "grpUpdateFix");
            this.grpUpdateFix.AppearanceCaption.Options.UseTextOptions = true;
            this.grpUpdateFix.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.grpUpdateFix.Controls.Add(this.btnProcessAppointments);
            this.grpUpdateFix.Controls.Add(this.btnUpdateWorkingTimesPlanned);
            this.grpUpdateFix.Controls.Add(this.btnUpdateInstrumentCompletelyProcessed);
            this.grpUpdateFix.Controls.Add(this.btnUpdateInstrumentsPlanned);
            this.grpUpdateFix.Controls.Add(this.btnUpdateWorkingTimes);
            this.grpUpdateFix.Controls.Add(this.btnUpdateDocsPosVAT);
            this.grpUpdateFix.Name = "grpUpdateFix";
            // 
            // btnProcessAppointments
            // 
            resources.ApplyResources(this.btnProcessAppointments, "btnProcessAppointments");
            this.btnProcessAppointments.Name = "btnProcessAppointments";
            this.btnProcessAppointments.Click += new System.EventHandler(this.btnProcessAppointments_Click);
            // 
            // btnUpdateWorkingTimesPlanned
            // 
            resources.ApplyResources(this.btnUpdateWorkingTimesPlanned, "btnUpdateWorkingTimesPlanned");
            this.btnUpdateWorkingTimesPlanned.Name = "btnUpdateWorkingTimesPlanned";
            this.btnUpdateWorkingTimesPlanned.Click += new System.EventHandler(this.btnUpdateWorkingTimesPlanned_Click);
            // 
            // btnUpdateInstrumentCompletelyProcessed
            // 
            resources.ApplyResources(this.btnUpdateInstrumentCompletelyProcessed, "btnUpdateInstrumentCompletelyProcessed");
            this.btnUpdateInstrumentCompletelyProcessed.Name = "btnUpdateInstrumentCompletelyProcessed";
            this.btnUpdateInstrumentCompletelyProcessed.Click += new System.EventHandler(this.btnUpdateInstrumentCompletelyProcessed_Click);
            // 
            // btnUpdateInstrumentsPlanned
            // 
            resources.ApplyResources(this.btnUpdateInstrumentsPlanned, "btnUpdateInstrumentsPlanned");
            this.btnUpdateInstrumentsPlanned.Name = "btnUpdateInstrumentsPlanned";
            this.btnUpdateInstrumentsPlanned.Click += new System.EventHandler(this.btnUpdateInstrumentsPlanned_Click);
            // 
            // btnUpdateWorkingTimes
            // 
            resources.ApplyResources(this.btnUpdateWorkingTimes, "btnUpdateWorkingTimes");
            this.btnUpdateWorkingTimes.Name = "btnUpdateWorkingTimes";
            this.btnUpdateWorkingTimes.Click += new System.EventHandler(this.btnUpdateWorkingTimes_Click);
            // 
            // btnUpdateDocsPosVAT
            // 
            resources.ApplyResources(this.btnUpdateDocsPosVAT, "btnUpdateDocsPosVAT");
            this.btnUpdateDocsPosVAT.Name = "btnUpdateDocsPosVAT";
            this.btnUpdateDocsPosVAT.Click += new System.EventHandler(this.btnUpdateDocsPosVAT_Click);
            // 
            // grpOwnUpdates
            // 
            resources.ApplyResources(this.grpOwnUpdates, "grpOwnUpdates");
            this.grpOwnUpdates.AppearanceCaption.Options.UseTextOptions = true;
            this.grpOwnUpdates.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.grpOwnUpdates.Controls.Add(this.txtUpdateDataFieldValue);
            this.grpOwnUpdates.Controls.Add(this.labelControl9);
            this.grpOwnUpdates.Controls.Add(this.grpUpdateConditions);
            this.grpOwnUpdates.Controls.Add(this.cmbUpdateDataField);
            this.grpOwnUpdates.Controls.Add(this.labelControl8);
            this.grpOwnUpdates.Controls.Add(this.cmbUpdateTable);
            this.grpOwnUpdates.Controls.Add(this.labelControl7);
            this.grpOwnUpdates.Name = "grpOwnUpdates";
            // 
            // txtUpdateDataFieldValue
            // 
            resources.ApplyResources(this.txtUpdateDataFieldValue, "txtUpdateDataFieldValue");
            this.txtUpdateDataFieldValue.Name = "txtUpdateDataFieldValue";
            this.txtUpdateDataFieldValue.Properties.AccessibleDescription = resources.GetString("txtUpdateDataFieldValue.Properties.AccessibleDescription");
            this.txtUpdateDataFieldValue.Properties.AccessibleName = resources.GetString("txtUpdateDataFieldValue.Properties.AccessibleName");
            this.txtUpdateDataFieldValue.Properties.AutoHeight = ((bool)(resources.GetObject("txtUpdateDataFieldValue.Properties.AutoHeight")));
            this.txtUpdateDataFieldValue.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtUpdateDataFieldValue.Properties.Mask.AutoComplete")));
            this.txtUpdateDataFieldValue.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtUpdateDataFieldValue.Properties.Mask.BeepOnError")));
            this.txtUpdateDataFieldValue.Properties.Mask.EditMask = resources.GetString("txtUpdateDataFieldValue.Properties.Mask.EditMask");
            this.txtUpdateDataFieldValue.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtUpdateDataFieldValue.Properties.Mask.IgnoreMaskBlank")));
            this.txtUpdateDataFieldValue.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtUpdateDataFieldValue.Properties.Mask.MaskType")));
            this.txtUpdateDataFieldValue.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtUpdateDataFieldValue.Properties.Mask.PlaceHolder")));
            this.txtUpdateDataFieldValue.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtUpdateDataFieldValue.Properties.Mask.SaveLiteral")));
            this.txtUpdateDataFieldValue.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtUpdateDataFieldValue.Properties.Mask.ShowPlaceHolders")));
            this.txtUpdateDataFieldValue.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtUpdateDataFieldValue.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtUpdateDataFieldValue.Properties.NullValuePrompt = resources.GetString("txtUpdateDataFieldValue.Properties.NullValuePrompt");
            // 
            // labelControl9
            // 
            resources.ApplyResources(this.labelControl9, "labelControl9");
            this.labelControl9.Name = "labelControl9";
            // 
            // grpUpdateConditions
            // 
            resources.ApplyResources(this.grpUpdateConditions, "grpUpdateConditions");
            this.grpUpdateConditions.AppearanceCaption.Options.UseTextOptions = true;
            this.grpUpdateConditions.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.grpUpdateConditions.Controls.Add(this.labelControl5);
            this.grpUpdateConditions.Controls.Add(this.labelControl6);
            this.grpUpdateConditions.Controls.Add(this.cmbUpdateField1);
            this.grpUpdateConditions.Controls.Add(this.txtUpdateCondition2);
            this.grpUpdateConditions.Controls.Add(this.cmbUpdateCondition1);
            this.grpUpdateConditions.Controls.Add(this.cmbUpdateCondition2);
            this.grpUpdateConditions.Controls.Add(this.txtUpdateCondition1);
            this.grpUpdateConditions.Controls.Add(this.labelControl3);
            this.grpUpdateConditions.Controls.Add(this.labelControl4);
            this.grpUpdateConditions.Controls.Add(this.cmbUpdateField2);
            this.grpUpdateConditions.Name = "grpUpdateConditions";
            // 
            // labelControl5
            // 
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            // 
            // labelControl6
            // 
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Name = "labelControl6";
            // 
            // cmbUpdateField1
            // 
            resources.ApplyResources(this.cmbUpdateField1, "cmbUpdateField1");
            this.cmbUpdateField1.Name = "cmbUpdateField1";
            this.cmbUpdateField1.Properties.AccessibleDescription = resources.GetString("cmbUpdateField1.Properties.AccessibleDescription");
            this.cmbUpdateField1.Properties.AccessibleName = resources.GetString("cmbUpdateField1.Properties.AccessibleName");
            this.cmbUpdateField1.Properties.AutoHeight = ((bool)(resources.GetObject("cmbUpdateField1.Properties.AutoHeight")));
            this.cmbUpdateField1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbUpdateField1.Properties.Buttons"))))});
            this.cmbUpdateField1.Properties.NullValuePrompt = resources.GetString("cmbUpdateField1.Properties.NullValuePrompt");
            // 
            // txtUpdateCondition2
            // 
            resources.ApplyResources(this.txtUpdateCondition2, "txtUpdateCondition2");
            this.txtUpdateCondition2.Name = "txtUpdateCondition2";
            this.txtUpdateCondition2.Properties.AccessibleDescription = resources.GetString("txtUpdateCondition2.Properties.AccessibleDescription");
            this.txtUpdateCondition2.Properties.AccessibleName = resources.GetString("txtUpdateCondition2.Properties.AccessibleName");
            this.txtUpdateCondition2.Properties.AutoHeight = ((bool)(resources.GetObject("txtUpdateCondition2.Properties.AutoHeight")));
            this.txtUpdateCondition2.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtUpdateCondition2.Properties.Mask.AutoComplete")));
            this.txtUpdateCondition2.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtUpdateCondition2.Properties.Mask.BeepOnError")));
            this.txtUpdateCondition2.Properties.Mask.EditMask = resources.GetString("txtUpdateCondition2.Properties.Mask.EditMask");
            this.txtUpdateCondition2.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtUpdateCondition2.Properties.Mask.IgnoreMaskBlank")));
            this.txtUpdateCondition2.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtUpdateCondition2.Properties.Mask.MaskType")));
            this.txtUpdateCondition2.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtUpdateCondition2.Properties.Mask.PlaceHolder")));
            this.txtUpdateCondition2.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtUpdateCondition2.Properties.Mask.SaveLiteral")));
            this.txtUpdateCondition2.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtUpdateCondition2.Properties.Mask.ShowPlaceHolders")));
            this.txtUpdateCondition2.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtUpdateCondition2.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtUpdateCondition2.Properties.NullValuePrompt = resources.GetString("txtUpdateCondition2.Properties.NullValuePrompt");
            // 
            // cmbUpdateCondition1
            // 
            resources.ApplyResources(this.cmbUpdateCondition1, "cmbUpdateCondition1");
            this.cmbUpdateCondition1.Name = "cmbUpdateCondition1";
            this.cmbUpdateCondition1.Properties.AccessibleDescription = resources.GetString("cmbUpdateCondition1.Properties.AccessibleDescription");
            this.cmbUpdateCondition1.Properties.AccessibleName = resources.GetString("cmbUpdateCondition1.Properties.AccessibleName");
            this.cmbUpdateCondition1.Properties.AutoHeight = ((bool)(resources.GetObject("cmbUpdateCondition1.Properties.AutoHeight")));
            this.cmbUpdateCondition1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbUpdateCondition1.Properties.Buttons"))))});
            this.cmbUpdateCondition1.Properties.NullValuePrompt = resources.GetString("cmbUpdateCondition1.Properties.NullValuePrompt");
            // 
            // cmbUpdateCondition2
            // 
            resources.ApplyResources(this.cmbUpdateCondition2, "cmbUpdateCondition2");
            this.cmbUpdateCondition2.Name = "cmbUpdateCondition2";
            this.cmbUpdateCondition2.Properties.AccessibleDescription = resources.GetString("cmbUpdateCondition2.Properties.AccessibleDescription");
            this.cmbUpdateCondition2.Properties.AccessibleName = resources.GetString("cmbUpdateCondition2.Properties.AccessibleName");
            this.cmbUpdateCondition2.Properties.AutoHeight = ((bool)(resources.GetObject("cmbUpdateCondition2.Properties.AutoHeight")));
            this.cmbUpdateCondition2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbUpdateCondition2.Properties.Buttons"))))});
            this.cmbUpdateCondition2.Properties.NullValuePrompt = resources.GetString("cmbUpdateCondition2.Properties.NullValuePrompt");
            // 
            // txtUpdateCondition1
            // 
            resources.ApplyResources(this.txtUpdateCondition1, "txtUpdateCondition1");
            this.txtUpdateCondition1.Name = "txtUpdateCondition1";
            this.txtUpdateCondition1.Properties.AccessibleDescription = resources.GetString("txtUpdateCondition1.Properties.AccessibleDescription");
            this.txtUpdateCondition1.Properties.AccessibleName = resources.GetString("txtUpdateCondition1.Properties.AccessibleName");
            this.txtUpdateCondition1.Properties.AutoHeight = ((bool)(resources.GetObject("txtUpdateCondition1.Properties.AutoHeight")));
            this.txtUpdateCondition1.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtUpdateCondition1.Properties.Mask.AutoComplete")));
            this.txtUpdateCondition1.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtUpdateCondition1.Properties.Mask.BeepOnError")));
            this.txtUpdateCondition1.Properties.Mask.EditMask = resources.GetString("txtUpdateCondition1.Properties.Mask.EditMask");
            this.txtUpdateCondition1.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtUpdateCondition1.Properties.Mask.IgnoreMaskBlank")));
            this.txtUpdateCondition1.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtUpdateCondition1.Properties.Mask.MaskType")));
            this.txtUpdateCondition1.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtUpdateCondition1.Properties.Mask.PlaceHolder")));
            this.txtUpdateCondition1.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtUpdateCondition1.Properties.Mask.SaveLiteral")));
            this.txtUpdateCondition1.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtUpdateCondition1.Properties.Mask.ShowPlaceHolders")));
            this.txtUpdateCondition1.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtUpdateCondition1.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtUpdateCondition1.Properties.NullValuePrompt = resources.GetString("txtUpdateCondition1.Properties.NullValuePrompt");
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // cmbUpdateField2
            // 
            resources.ApplyResources(this.cmbUpdateField2, "cmbUpdateField2");
            this.cmbUpdateField2.Name = "cmbUpdateField2";
            this.cmbUpdateField2.Properties.AccessibleDescription = resources.GetString("cmbUpdateField2.Properties.AccessibleDescription");
            this.cmbUpdateField2.Properties.AccessibleName = resources.GetString("cmbUpdateField2.Properties.AccessibleName");
            this.cmbUpdateField2.Properties.AutoHeight = ((bool)(resources.GetObject("cmbUpdateField2.Properties.AutoHeight")));
            this.cmbUpdateField2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbUpdateField2.Properties.Buttons"))))});
            this.cmbUpdateField2.Properties.NullValuePrompt = resources.GetString("cmbUpdateField2.Properties.NullValuePrompt");
            // 
            // cmbUpdateDataField
            // 
            resources.ApplyResources(this.cmbUpdateDataField, "cmbUpdateDataField");
            this.cmbUpdateDataField.Name = "cmbUpdateDataField";
            this.cmbUpdateDataField.Properties.AccessibleDescription = resources.GetString("cmbUpdateDataField.Properties.AccessibleDescription");
            this.cmbUpdateDataField.Properties.AccessibleName = resources.GetString("cmbUpdateDataField.Properties.AccessibleName");
            this.cmbUpdateDataField.Properties.AutoHeight = ((bool)(resources.GetObject("cmbUpdateDataField.Properties.AutoHeight")));
            this.cmbUpdateDataField.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbUpdateDataField.Properties.Buttons"))))});
            this.cmbUpdateDataField.Properties.NullValuePrompt = resources.GetString("cmbUpdateDataField.Properties.NullValuePrompt");
            // 
            // labelControl8
            // 
            resources.ApplyResources(this.labelControl8, "labelControl8");
            this.labelControl8.Name = "labelControl8";
            // 
            // cmbUpdateTable
            // 
            resources.ApplyResources(this.cmbUpdateTable, "cmbUpdateTable");
            this.cmbUpdateTable.Name = "cmbUpdateTable";
            this.cmbUpdateTable.Properties.AccessibleDescription = resources.GetString("cmbUpdateTable.Properties.AccessibleDescription");
            this.cmbUpdateTable.Properties.AccessibleName = resources.GetString("cmbUpdateTable.Properties.AccessibleName");
            this.cmbUpdateTable.Properties.AutoHeight = ((bool)(resources.GetObject("cmbUpdateTable.Properties.AutoHeight")));
            this.cmbUpdateTable.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbUpdateTable.Properties.Buttons"))))});
            this.cmbUpdateTable.Properties.NullValuePrompt = resources.GetString("cmbUpdateTable.Properties.NullValuePrompt");
            this.cmbUpdateTable.SelectedIndexChanged += new System.EventHandler(this.cmbUpdateTable_SelectedIndexChanged);
            // 
            // labelControl7
            // 
            resources.ApplyResources(this.labelControl7, "labelControl7");
            this.labelControl7.Name = "labelControl7";
            // 
            // btnIndividualUpdate
            // 
            resources.ApplyResources(this.btnIndividualUpdate, "btnIndividualUpdate");
            this.btnIndividualUpdate.Name = "btnIndividualUpdate";
            this.btnIndividualUpdate.Click += new System.EventHandler(this.btnIndividualUpdate_Click);
            // 
            // TabPageImport
            // 
            resources.ApplyResources(this.TabPageImport, "TabPageImport");
            this.TabPageImport.Controls.Add(this.panelControl5);
            this.TabPageImport.Name = "TabPageImport";
            // 
            // panelControl5
            // 
            resources.ApplyResources(this.panelControl5, "panelControl5");
            this.panelControl5.Controls.Add(this.lblImportDescription);
            this.panelControl5.Controls.Add(this.progressBarControlPartImport);
            this.panelControl5.Controls.Add(this.btnStartImport);
            this.panelControl5.Controls.Add(this.progressBarControlImport);
            this.panelControl5.Controls.Add(this.btnImportFile);
            this.panelControl5.Controls.Add(this.txtFileImport);
            this.panelControl5.Controls.Add(this.labelControl12);
            this.panelControl5.Controls.Add(this.cmbUpdateTableImport);
            this.panelControl5.Controls.Add(this.labelControl11);
            this.panelControl5.Name = "panelControl5";
            // 
            // lblImportDescription
            // 
            resources.ApplyResources(this.lblImportDescription, "lblImportDescription");
            this.lblImportDescription.Name = "lblImportDescription";
            // 
            // progressBarControlPartImport
            // 
            resources.ApplyResources(this.progressBarControlPartImport, "progressBarControlPartImport");
            this.progressBarControlPartImport.Name = "progressBarControlPartImport";
            this.progressBarControlPartImport.Properties.AccessibleDescription = resources.GetString("progressBarControlPartImport.Properties.AccessibleDescription");
            this.progressBarControlPartImport.Properties.AccessibleName = resources.GetString("progressBarControlPartImport.Properties.AccessibleName");
            this.progressBarControlPartImport.Properties.AutoHeight = ((bool)(resources.GetObject("progressBarControlPartImport.Properties.AutoHeight")));
            // 
            // btnStartImport
            // 
            resources.ApplyResources(this.btnStartImport, "btnStartImport");
            this.btnStartImport.Name = "btnStartImport";
            this.btnStartImport.Click += new System.EventHandler(this.btnStartImport_Click);
            // 
            // progressBarControlImport
            // 
            resources.ApplyResources(this.progressBarControlImport, "progressBarControlImport");
            this.progressBarControlImport.Name = "progressBarControlImport";
            this.progressBarControlImport.Properties.AccessibleDescription = resources.GetString("progressBarControlImport.Properties.AccessibleDescription");
            this.progressBarControlImport.Properties.AccessibleName = resources.GetString("progressBarControlImport.Properties.AccessibleName");
            this.progressBarControlImport.Properties.AutoHeight = ((bool)(resources.GetObject("progressBarControlImport.Properties.AutoHeight")));
            // 
            // btnImportFile
            // 
            resources.ApplyResources(this.btnImportFile, "btnImportFile");
            this.btnImportFile.Name = "btnImportFile";
            this.btnImportFile.Click += new System.EventHandler(this.btnImportFile_Click);
            // 
            // txtFileImport
            // 
            resources.ApplyResources(this.txtFileImport, "txtFileImport");
            this.txtFileImport.Name = "txtFileImport";
            this.txtFileImport.Properties.AccessibleDescription = resources.GetString("txtFileImport.Properties.AccessibleDescription");
            this.txtFileImport.Properties.AccessibleName = resources.GetString("txtFileImport.Properties.AccessibleName");
            this.txtFileImport.Properties.AutoHeight = ((bool)(resources.GetObject("txtFileImport.Properties.AutoHeight")));
            this.txtFileImport.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtFileImport.Properties.Mask.AutoComplete")));
            this.txtFileImport.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtFileImport.Properties.Mask.BeepOnError")));
            this.txtFileImport.Properties.Mask.EditMask = resources.GetString("txtFileImport.Properties.Mask.EditMask");
            this.txtFileImport.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtFileImport.Properties.Mask.IgnoreMaskBlank")));
            this.txtFileImport.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtFileImport.Properties.Mask.MaskType")));
            this.txtFileImport.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtFileImport.Properties.Mask.PlaceHolder")));
            this.txtFileImport.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtFileImport.Properties.Mask.SaveLiteral")));
            this.txtFileImport.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtFileImport.Properties.Mask.ShowPlaceHolders")));
            this.txtFileImport.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtFileImport.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtFileImport.Properties.NullValuePrompt = resources.GetString("txtFileImport.Properties.NullValuePrompt");
            // 
            // labelControl12
            // 
            resources.ApplyResources(this.labelControl12, "labelControl12");
            this.labelControl12.Name = "labelControl12";
            // 
            // cmbUpdateTableImport
            // 
            resources.ApplyResources(this.cmbUpdateTableImport, "cmbUpdateTableImport");
            this.cmbUpdateTableImport.Name = "cmbUpdateTableImport";
            this.cmbUpdateTableImport.Properties.AccessibleDescription = resources.GetString("cmbUpdateTableImport.Properties.AccessibleDescription");
            this.cmbUpdateTableImport.Properties.AccessibleName = resources.GetString("cmbUpdateTableImport.Properties.AccessibleName");
            this.cmbUpdateTableImport.Properties.AutoHeight = ((bool)(resources.GetObject("cmbUpdateTableImport.Properties.AutoHeight")));
            this.cmbUpdateTableImport.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbUpdateTableImport.Properties.Buttons"))))});
            this.cmbUpdateTableImport.Properties.NullValuePrompt = resources.GetString("cmbUpdateTableImport.Properties.NullValuePrompt");
            // 
            // labelControl11
            // 
            resources.ApplyResources(this.labelControl11, "labelControl11");
            this.labelControl11.Name = "labelControl11";
            // 
            // TabPageOthers
            // 
            resources.ApplyResources(this.TabPageOthers, "TabPageOthers");
            this.TabPageOthers.Controls.Add(this.panelControl6);
            this.TabPageOthers.Name = "TabPageOthers";
            // 
            // panelControl6
            // 
            resources.ApplyResources(this.panelControl6, "panelControl6");
            this.panelControl6.Controls.Add(this.btnSqlDBPerformance);
            this.panelControl6.Controls.Add(this.btnText2Varchar);
            this.panelControl6.Controls.Add(this.btnStockAnalysis);
            this.panelControl6.Controls.Add(this.btnSQLGerman);
            this.panelControl6.Controls.Add(this.btnChangeArticleLenght);
            this.panelControl6.Name = "panelControl6";
            // 
            // btnSqlDBPerformance
            // 
            resources.ApplyResources(this.btnSqlDBPerformance, "btnSqlDBPerformance");
            this.btnSqlDBPerformance.Name = "btnSqlDBPerformance";
            this.btnSqlDBPerformance.Click += new System.EventHandler(this.btnSqlDBPerformance_Click);
            // 
            // btnText2Varchar
            // 
            resources.ApplyResources(this.btnText2Varchar, "btnText2Varchar");
            this.btnText2Varchar.Name = "btnText2Varchar";
            this.btnText2Varchar.Click += new System.EventHandler(this.btnText2Varchar_Click);
            // 
            // btnStockAnalysis
            // 
            resources.ApplyResources(this.btnStockAnalysis, "btnStockAnalysis");
            this.btnStockAnalysis.Name = "btnStockAnalysis";
            this.btnStockAnalysis.Click += new System.EventHandler(this.btnStockAnalysis_Click);
            // 
            // btnSQLGerman
            // 
            resources.ApplyResources(this.btnSQLGerman, "btnSQLGerman");
            this.btnSQLGerman.Name = "btnSQLGerman";
            this.btnSQLGerman.Click += new System.EventHandler(this.btnSQLGerman_Click);
            // 
            // btnChangeArticleLenght
            // 
            resources.ApplyResources(this.btnChangeArticleLenght, "btnChangeArticleLenght");
            this.btnChangeArticleLenght.Name = "btnChangeArticleLenght";
            this.btnChangeArticleLenght.Click += new System.EventHandler(this.btnChangeArticleLenght_Click);
            // 
            // TabPageTableCount
            // 
            resources.ApplyResources(this.TabPageTableCount, "TabPageTableCount");
            this.TabPageTableCount.Controls.Add(this.panelControl4);
            this.TabPageTableCount.Name = "TabPageTableCount";
            // 
            // panelControl4
            // 
            resources.ApplyResources(this.panelControl4, "panelControl4");
            this.panelControl4.Controls.Add(this.lblTableInformation);
            this.panelControl4.Controls.Add(this.treeListFields);
            this.panelControl4.Controls.Add(this.grdDatas);
            this.panelControl4.Controls.Add(this.cmbTableInfo);
            this.panelControl4.Controls.Add(this.labelControl10);
            this.panelControl4.Name = "panelControl4";
            // 
            // lblTableInformation
            // 
            resources.ApplyResources(this.lblTableInformation, "lblTableInformation");
            this.lblTableInformation.Name = "lblTableInformation";
            this.lblTableInformation.Properties.AccessibleDescription = resources.GetString("lblTableInformation.Properties.AccessibleDescription");
            this.lblTableInformation.Properties.AccessibleName = resources.GetString("lblTableInformation.Properties.AccessibleName");
            this.lblTableInformation.Properties.NullValuePrompt = resources.GetString("lblTableInformation.Properties.NullValuePrompt");
            this.lblTableInformation.Properties.ReadOnly = true;
            this.lblTableInformation.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            // 
            // treeListFields
            // 
            resources.ApplyResources(this.treeListFields, "treeListFields");
            this.treeListFields.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumnCaption});
            this.treeListFields.ColumnsImageList = this.imageList1;
            this.treeListFields.Name = "treeListFields";
            this.treeListFields.OptionsSelection.UseIndicatorForSelection = true;
            this.treeListFields.OptionsView.ShowColumns = false;
            this.treeListFields.OptionsView.ShowIndicator = false;
            this.treeListFields.SelectImageList = this.imageList1;
            // 
            // treeListColumnCaption
            // 
            resources.ApplyResources(this.treeListColumnCaption, "treeListColumnCaption");
            this.treeListColumnCaption.FieldName = "Caption";
            this.treeListColumnCaption.Name = "treeListColumnCaption";
            this.treeListColumnCaption.OptionsColumn.AllowEdit = false;
            this.treeListColumnCaption.OptionsColumn.AllowMove = false;
            this.treeListColumnCaption.OptionsColumn.AllowSort = false;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Key 16 h i32.ico");
            // 
            // grdDatas
            // 
            resources.ApplyResources(this.grdDatas, "grdDatas");
            this.grdDatas.EmbeddedNavigator.AccessibleDescription = resources.GetString("grdDatas.EmbeddedNavigator.AccessibleDescription");
            this.grdDatas.EmbeddedNavigator.AccessibleName = resources.GetString("grdDatas.EmbeddedNavigator.AccessibleName");
            this.grdDatas.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("grdDatas.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.grdDatas.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grdDatas.EmbeddedNavigator.Anchor")));
            this.grdDatas.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grdDatas.EmbeddedNavigator.BackgroundImage")));
            this.grdDatas.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("grdDatas.EmbeddedNavigator.BackgroundImageLayout")));
            this.grdDatas.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grdDatas.EmbeddedNavigator.ImeMode")));
            this.grdDatas.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("grdDatas.EmbeddedNavigator.MaximumSize")));
            this.grdDatas.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("grdDatas.EmbeddedNavigator.TextLocation")));
            this.grdDatas.EmbeddedNavigator.ToolTip = resources.GetString("grdDatas.EmbeddedNavigator.ToolTip");
            this.grdDatas.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("grdDatas.EmbeddedNavigator.ToolTipIconType")));
            this.grdDatas.EmbeddedNavigator.ToolTipTitle = resources.GetString("grdDatas.EmbeddedNavigator.ToolTipTitle");
            this.grdDatas.MainView = this.GridView1;
            this.grdDatas.Name = "grdDatas";
            this.grdDatas.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
            // 
            // GridView1
            // 
            this.GridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand1});
            resources.ApplyResources(this.GridView1, "GridView1");
            this.GridView1.GridControl = this.grdDatas;
            this.GridView1.Name = "GridView1";
            this.GridView1.OptionsFilter.AllowFilterEditor = false;
            this.GridView1.OptionsView.ShowBands = false;
            this.GridView1.OptionsView.ShowGroupPanel = false;
            // 
            // gridBand1
            // 
            resources.ApplyResources(this.gridBand1, "gridBand1");
            // 
            // cmbTableInfo
            // 
            resources.ApplyResources(this.cmbTableInfo, "cmbTableInfo");
            this.cmbTableInfo.Name = "cmbTableInfo";
            this.cmbTableInfo.Properties.AccessibleDescription = resources.GetString("cmbTableInfo.Properties.AccessibleDescription");
            this.cmbTableInfo.Properties.AccessibleName = resources.GetString("cmbTableInfo.Properties.AccessibleName");
            this.cmbTableInfo.Properties.AutoHeight = ((bool)(resources.GetObject("cmbTableInfo.Properties.AutoHeight")));
            this.cmbTableInfo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbTableInfo.Properties.Buttons"))))});
            this.cmbTableInfo.Properties.NullValuePrompt = resources.GetString("cmbTableInfo.Properties.NullValuePrompt");
            this.cmbTableInfo.SelectedIndexChanged += new System.EventHandler(this.cmbTableInfo_SelectedIndexChanged);
            // 
            // labelControl10
            // 
            resources.ApplyResources(this.labelControl10, "labelControl10");
            this.labelControl10.Name = "labelControl10";
            // 
            // TabPageInfos
            // 
            resources.ApplyResources(this.TabPageInfos, "TabPageInfos");
            this.TabPageInfos.Controls.Add(this.panelControl3);
            this.TabPageInfos.Name = "TabPageInfos";
            // 
            // panelControl3
            // 
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.Controls.Add(this.btnConnectionString);
            this.panelControl3.Controls.Add(this.memInfos);
            this.panelControl3.Name = "panelControl3";
            // 
            // btnConnectionString
            // 
            resources.ApplyResources(this.btnConnectionString, "btnConnectionString");
            this.btnConnectionString.Name = "btnConnectionString";
            this.btnConnectionString.Click += new System.EventHandler(this.btnConnectionString_Click);
            // 
            // memInfos
            // 
            resources.ApplyResources(this.memInfos, "memInfos");
            this.memInfos.Name = "memInfos";
            this.memInfos.Properties.AccessibleDescription = resources.GetString("memInfos.Properties.AccessibleDescription");
            this.memInfos.Properties.AccessibleName = resources.GetString("memInfos.Properties.AccessibleName");
            this.memInfos.Properties.NullValuePrompt = resources.GetString("memInfos.Properties.NullValuePrompt");
            // 
            // frmSQLStatements
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.TabControlOptions);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSQLStatements";
            this.Load += new System.EventHandler(this.frmSQLStatements_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grpAdress)).EndInit();
            this.grpAdress.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpArticles)).EndInit();
            this.grpArticles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpObjects)).EndInit();
            this.grpObjects.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TabControlOptions)).EndInit();
            this.TabControlOptions.ResumeLayout(false);
            this.TabPageDelete.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpIndividual)).EndInit();
            this.grpIndividual.ResumeLayout(false);
            this.grpIndividual.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtValue2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCondition2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDataField2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCondition.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDataField.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDataTables.Properties)).EndInit();
            this.TabPageUpdate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpUpdateFix)).EndInit();
            this.grpUpdateFix.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpOwnUpdates)).EndInit();
            this.grpOwnUpdates.ResumeLayout(false);
            this.grpOwnUpdates.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUpdateDataFieldValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpUpdateConditions)).EndInit();
            this.grpUpdateConditions.ResumeLayout(false);
            this.grpUpdateConditions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbUpdateField1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUpdateCondition2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbUpdateCondition1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbUpdateCondition2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUpdateCondition1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbUpdateField2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbUpdateDataField.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbUpdateTable.Properties)).EndInit();
            this.TabPageImport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            this.panelControl5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControlPartImport.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControlImport.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFileImport.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbUpdateTableImport.Properties)).EndInit();
            this.TabPageOthers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            this.panelControl6.ResumeLayout(false);
            this.TabPageTableCount.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panelControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblTableInformation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListFields)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDatas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTableInfo.Properties)).EndInit();
            this.TabPageInfos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memInfos.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl grpAdress;
        private DevExpress.XtraEditors.SimpleButton btnDeleteAllClients;
        private DevExpress.XtraEditors.SimpleButton btnDeleteAllSuppliers;
        private DevExpress.XtraEditors.SimpleButton btnDeleteAllAdress;
        private DevExpress.XtraEditors.GroupControl grpArticles;
        private DevExpress.XtraEditors.SimpleButton btnDeleteAllArticles;
        private DevExpress.XtraEditors.SimpleButton btnDeleteAllAssemblies;
        private DevExpress.XtraEditors.SimpleButton btnDeleteAllContacts;
        private DevExpress.XtraEditors.GroupControl grpObjects;
        private DevExpress.XtraEditors.SimpleButton btnDeleteAllObjects;
        private DevExpress.XtraEditors.SimpleButton btnDeleteAllObjectDetails;
        private DevExpress.XtraEditors.SimpleButton btnDeleteAllObjectHistory;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.SimpleButton btnDeleteAllDocuments;
        private DevExpress.XtraTab.XtraTabControl TabControlOptions;
        private DevExpress.XtraTab.XtraTabPage TabPageDelete;
        private DevExpress.XtraTab.XtraTabPage TabPageUpdate;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraTab.XtraTabPage TabPageInfos;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.MemoEdit memInfos;
        private DevExpress.XtraEditors.SimpleButton btnDeleteAllRecipients;
        private DevExpress.XtraEditors.SimpleButton btnDeleteAllDetails;
        private DevExpress.XtraEditors.SimpleButton btnDeleteAllArticleGoups;
        private DevExpress.XtraEditors.SimpleButton btnDeleteAllArticleTypes;
        private DevExpress.XtraEditors.SimpleButton btnDeleteObjectGroups;
        private DevExpress.XtraEditors.GroupControl grpIndividual;
        private DevExpress.XtraEditors.ComboBoxEdit cmbDataTables;
        private DevExpress.XtraEditors.LabelControl lblTable;
        private DevExpress.XtraEditors.LabelControl lblField;
        private ZallaFen.Controls.IO.SDComboBox cmbDataField;
        private DevExpress.XtraEditors.LabelControl lblCondition;
        private ZallaFen.Controls.IO.SDComboBox cmbCondition;
        private DevExpress.XtraEditors.TextEdit txtValue;
        private DevExpress.XtraEditors.SimpleButton btnIndividualDelete;
        private DevExpress.XtraEditors.TextEdit txtValue2;
        private DevExpress.XtraEditors.ComboBoxEdit cmbCondition2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private ZallaFen.Controls.IO.SDComboBox cmbDataField2;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.GroupControl grpOwnUpdates;
        private DevExpress.XtraEditors.TextEdit txtUpdateCondition2;
        private DevExpress.XtraEditors.ComboBoxEdit cmbUpdateCondition2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private ZallaFen.Controls.IO.SDComboBox cmbUpdateField2;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.SimpleButton btnIndividualUpdate;
        private DevExpress.XtraEditors.TextEdit txtUpdateCondition1;
        private DevExpress.XtraEditors.ComboBoxEdit cmbUpdateCondition1;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private ZallaFen.Controls.IO.SDComboBox cmbUpdateField1;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.ComboBoxEdit cmbUpdateTable;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.GroupControl grpUpdateConditions;
        private ZallaFen.Controls.IO.SDComboBox cmbUpdateDataField;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.TextEdit txtUpdateDataFieldValue;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.GroupControl grpUpdateFix;
        private DevExpress.XtraEditors.SimpleButton btnUpdateDocsPosVAT;
        private DevExpress.XtraEditors.SimpleButton btnUpdateWorkingTimes;
        private DevExpress.XtraEditors.SimpleButton btnUpdateInstrumentsPlanned;
        private DevExpress.XtraEditors.SimpleButton btnUpdateInstrumentCompletelyProcessed;
        private DevExpress.XtraEditors.SimpleButton btnUpdateWorkingTimesPlanned;
        private DevExpress.XtraEditors.SimpleButton btnProcessAppointments;
        private DevExpress.XtraTab.XtraTabPage TabPageTableCount;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.ComboBoxEdit cmbTableInfo;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraGrid.GridControl grdDatas;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridView1;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
        private DevExpress.XtraTreeList.TreeList treeListFields;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraEditors.MemoEdit lblTableInformation;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnCaption;
        private DevExpress.XtraEditors.SimpleButton btnChangeArticleLenght;
        private DevExpress.XtraTab.XtraTabPage TabPageImport;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private DevExpress.XtraEditors.SimpleButton btnImportFile;
        private DevExpress.XtraEditors.TextEdit txtFileImport;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.ComboBoxEdit cmbUpdateTableImport;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.SimpleButton btnStartImport;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControlImport;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControlPartImport;
        private DevExpress.XtraEditors.LabelControl lblImportDescription;
        private DevExpress.XtraEditors.SimpleButton btnConnectionString;
        private DevExpress.XtraEditors.SimpleButton btnSQLGerman;
        private DevExpress.XtraEditors.SimpleButton btnProtocoll;
        private DevExpress.XtraEditors.SimpleButton btnSqlDBPerformance;
        private DevExpress.XtraTab.XtraTabPage TabPageOthers;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private DevExpress.XtraEditors.SimpleButton btnStockAnalysis;
        private DevExpress.XtraEditors.SimpleButton btnText2Varchar;
    }
}
