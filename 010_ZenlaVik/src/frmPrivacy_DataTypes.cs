/*
 * Edits one privacy data-type record and the recipient links attached to it. The constructor
 * receives the shared settings and the table object. Load fills the person-group combo, shows the
 * record, lists the recipient constants with checkboxes and restores the splitter positions from
 * the registry. In delete mode it locks the inputs. The check button calls RecordUpdate, which
 * writes the record and its relation rows in one transaction, then sets mbOkClicked and closes.
 * Cancel closes without saving, so mbOkClicked stays false.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ZallaFen;
using ZallaFen.Controls.IO;

namespace ZenlaVik
{
    public class frmPrivacy_DataTypes : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Shared settings object that supplies the connection, database type, constants and
        /// exception display used throughout the form.
        /// </summary>
        private AppSettings mclsAppSettings;
        /// <summary>
        /// Table object for the record being edited; its EditMode decides whether Load locks the
        /// form and whether RecordUpdate deletes old relations.
        /// </summary>
        private Tables.Privacy_DataTypes mclsDataTypes;

        // Retourvariable
        public bool mbOkClicked;

        private System.Windows.Forms.Panel pnlDatas;
        private System.Windows.Forms.Label lblFieldName;
        private SDTextBox ptxtFieldName;
        private DevExpress.XtraEditors.SimpleButton btnCheck;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private SDCombiBox pcbiTypeOfPerson;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;
        private SDMultiLineTextBox ptxtLegalBase;
        private SDMultiLineTextBox ptxtDescription;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.CheckedListBoxControl lvwCategories;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerBottom;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerMain;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// SetFormValues runs before InitializeComponent and SetupForm after it. The table object
        /// is stored last, but only Load and the buttons read it.
        /// </summary>
        public frmPrivacy_DataTypes(AppSettings clsX, Tables.Privacy_DataTypes clsDataTypes)
        {
            mclsAppSettings = clsX;

            mclsAppSettings.SetFormValues(this);

            InitializeComponent();

            mclsAppSettings.SetupForm(this);

            mclsDataTypes = clsDataTypes;

        }

        private bool IsModified
        {
            get
            {
                return ScreenHandler.IsModified(this);
            }
        }

        /// <summary>
        /// Supplies a border painter built with the global default font name instead of the base
        /// painter.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new XtraFormPainter(this, base.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

        private bool CancelEdit()
        {
            bool blnReturn = true;

            try
            {


                return blnReturn;

            }
            catch (Exception exA)
            {
                mclsAppSettings.ExHandler.ShowException(exA);
                return blnReturn;
            }
        }

        /// <summary>
        /// Anzeige der Empfaenger
        /// </summary>
        private void DisplayRecipients()
        {
            string strSql;

            try
            {
                // BeginUpdate and EndUpdate bracket the refill so the list is redrawn once rather
                // than after every added item.
                lvwCategories.BeginUpdate();

                lvwCategories.Items.Clear();
                // Lists every constant of group PRIVDATARCP in Nr order. The subquery yields a
                // relation IdAuto when a tblRelations row links this record (SourceId) to that
                // constant (TargetId), and NULL otherwise.
                strSql = "SELECT C.*, (SELECT TOP 1 R.IdAuto " +
                          "FROM  tblRelations R " +
                          "WHERE R.SourceTable='tblPrivacy_DataTypes' AND R.SourceField='class' " +
                           "AND R.SourceId=@SourceId AND R.TargetId=C.ID) AS IdAuto " +
                          "FROM tblConstants C " +
                          "WHERE C.Grouping='PRIVDATARCP' " +
                          "ORDER BY C.Nr ASC";

                // Access, MariaDb and MySQL take the same query with LIMIT 1 instead of TOP 1;
                // every other database type keeps the TOP 1 form above.
                if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.Access ||
                   mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MariaDb ||
                   mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MySQL)
                {
                    strSql = "SELECT C.*, (SELECT R.IdAuto " +
                              "FROM  tblRelations R " +
                              "WHERE R.SourceTable='tblPrivacy_DataTypes' AND R.SourceField='class' " +
                               "AND R.SourceId=@SourceId AND R.TargetId=C.ID LIMIT 1) AS IdAuto " +
                              "FROM tblConstants C " +
                              "WHERE C.Grouping='PRIVDATARCP' " +
                              "ORDER BY C.Nr ASC";
                }

                // The record ID is passed as a parameter instead of being concatenated into the
                // SQL text.
                IDbCommand cmdQuery  = mclsAppSettings.Connection.CreateCommand();
                cmdQuery.CommandText = strSql;
                IDbDataParameter prmSourceId = cmdQuery.CreateParameter();
                prmSourceId.ParameterName = "@SourceId";
                prmSourceId.Value = mclsDataTypes.IdAuto.ToString();
                cmdQuery.Parameters.Add(prmSourceId);
                IDataReader sdrReader = cmdQuery.ExecuteReader();
                while (sdrReader.Read())
                {

                    // A non-null IdAuto means a relation exists, so the item starts checked. For
                    // example, if constant ID 7 has a matching relation row, it appears checked.
                    // Each item's value is the constant ID, which RecordUpdate later writes back
                    // as TargetId.
                    if (!Convert.IsDBNull(sdrReader["IdAuto"]))
                    {
                        lvwCategories.Items.Add(sdrReader["ID"].ToString(), sdrReader["Lettering"].ToString(), CheckState.Checked, true);
                    }
                    else
                    {
                        lvwCategories.Items.Add(sdrReader["ID"].ToString(), sdrReader["Lettering"].ToString(), CheckState.Unchecked, true);
                    }
                }

                sdrReader.Close();
                sdrReader.Dispose();

                lvwCategories.EndUpdate();


            }
            catch (Exception exA)
            {
                mclsAppSettings.ExHandler.ShowException(exA);
            }
        }

        private bool RecordUpdate()
        {
            IDbTransaction dtaTransaction = null;

            try
            {
                // Only emAdd counts as a new record; every other edit mode takes the path that
                // clears existing relations before rewriting them.
                bool blnEditMode = true;

                if (mclsDataTypes.EditMode == TableHandler.enuEditModes.emAdd)
                {
                    blnEditMode = false;
                }

                // Runs before the transaction is opened, so if it throws, dtaTransaction is still
                // null and the catch only shows the error and returns false.
                ScreenHandler.CheckInput(this);

                mclsDataTypes.AcceptFromForm(this);

                dtaTransaction = mclsAppSettings.Connection.BeginTransaction();

                // The record and its relations share one transaction, so a single Commit or
                // Rollback covers both the main row and all link rows.
                mclsDataTypes.Transaction = dtaTransaction;
                mclsDataTypes.Relations.Transaction = dtaTransaction;

                mclsDataTypes.Update();

                // ID des DS ermitteln
                string strNewId = mclsDataTypes.IdAuto.ToString();

                // If IdAuto is empty or "0" after Update, as can happen for a newly added row,
                // MaxId is used as the record's ID for the relation rows.
                if (String.IsNullOrEmpty(strNewId) || strNewId == "0")
                {
                    strNewId = mclsDataTypes.MaxId.ToString();
                }

                // In edit mode, all old links for this record are removed first and the checked
                // items are then re-added. Unchecking an item therefore drops its link, and
                // re-saving without changes does not create duplicates.
                if (blnEditMode)
                {
                    mclsDataTypes.Relations.DeleteX(mclsDataTypes.Tablename, "class", strNewId);
                }

                // Each checked item adds one relation row from this table's "class" field to the
                // constants table's IdAuto. With two of five recipients checked, two rows are
                // written.
                for (int i = 0; i < lvwCategories.Items.Count; i++)
                {
                    if (lvwCategories.Items[i].CheckState == System.Windows.Forms.CheckState.Checked)
                    {
                        mclsDataTypes.Relations.Add();
                        mclsDataTypes.Relations.SourceTable = mclsDataTypes.Tablename;
                        mclsDataTypes.Relations.SourceField = "class";
                        mclsDataTypes.Relations.SourceId = strNewId;
                        mclsDataTypes.Relations.TargetTable = mclsAppSettings.Constants.Tablename;
                        mclsDataTypes.Relations.TargetField = "IdAuto";
                        mclsDataTypes.Relations.TargetId = lvwCategories.Items[i].Value.ToString();

                        mclsDataTypes.Relations.Update();
                    }
                }



                // Commit is reached only after the record and every relation row have been written
                // without an exception.
                dtaTransaction.Commit();

                return true;
            }
            catch (Exception exA)
            {
                // The rollback undoes any partial writes. The false result keeps the dialog open
                // because btnCheck_Click closes only on true.
                if (dtaTransaction != null)
                {
                    dtaTransaction.Rollback();
                }

                mclsAppSettings.ExHandler.ShowException(exA);
                return false;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // SetIniFormValues is called before the base disposal, while the form and its controls
            // still exist.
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

        #region Vom Windows Form Designer generierter Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            this.pnlDatas = new System.Windows.Forms.Panel();
            this.splitContainerMain = new DevExpress.XtraEditors.SplitContainerControl();
            this.label3 = new System.Windows.Forms.Label();
            this.lvwCategories = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.splitContainerBottom = new DevExpress.XtraEditors.SplitContainerControl();
            this.ptxtLegalBase = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.ptxtDescription = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.pcbiTypeOfPerson = new ZallaFen.Controls.IO.SDCombiBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.lblFieldName = new System.Windows.Forms.Label();
            this.ptxtFieldName = new ZallaFen.Controls.IO.SDTextBox();
            this.pnlDatas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).BeginInit();
            this.splitContainerMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvwCategories)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerBottom)).BeginInit();
            this.splitContainerBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtLegalBase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtFieldName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlDatas
            // 
            this.pnlDatas.BackColor = System.Drawing.Color.Transparent;
            this.pnlDatas.Controls.Add(this.splitContainerMain);
            this.pnlDatas.Controls.Add(this.pcbiTypeOfPerson);
            this.pnlDatas.Controls.Add(this.label5);
            this.pnlDatas.Controls.Add(this.btnCancel);
            this.pnlDatas.Controls.Add(this.btnCheck);
            this.pnlDatas.Controls.Add(this.lblFieldName);
            this.pnlDatas.Controls.Add(this.ptxtFieldName);
            this.pnlDatas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatas.Location = new System.Drawing.Point(0, 0);
            this.pnlDatas.Name = "pnlDatas";
            this.pnlDatas.Size = new System.Drawing.Size(466, 460);
            this.pnlDatas.TabIndex = 2;
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerMain.Horizontal = false;
            this.splitContainerMain.Location = new System.Drawing.Point(3, 84);
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Panel1.Controls.Add(this.label3);
            this.splitContainerMain.Panel1.Controls.Add(this.lvwCategories);
            this.splitContainerMain.Panel1.MinSize = 50;
            this.splitContainerMain.Panel1.Text = "Panel1";
            this.splitContainerMain.Panel2.Controls.Add(this.splitContainerBottom);
            this.splitContainerMain.Panel2.MinSize = 50;
            this.splitContainerMain.Panel2.Text = "Panel2";
            this.splitContainerMain.Size = new System.Drawing.Size(455, 319);
            this.splitContainerMain.SplitterPosition = 128;
            this.splitContainerMain.TabIndex = 134;
            this.splitContainerMain.Text = "splitContainerMain";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(98, 16);
            this.label3.TabIndex = 132;
            this.label3.Text = "Empfänger";
            // 
            // lvwCategories
            // 
            this.lvwCategories.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvwCategories.Appearance.Options.UseFont = true;
            this.lvwCategories.CheckOnClick = true;
            this.lvwCategories.HotTrackItems = true;
            this.lvwCategories.Location = new System.Drawing.Point(107, 4);
            this.lvwCategories.Name = "lvwCategories";
            this.lvwCategories.Size = new System.Drawing.Size(344, 121);
            this.lvwCategories.TabIndex = 6;
            // 
            // splitContainerBottom
            // 
            this.splitContainerBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerBottom.Horizontal = false;
            this.splitContainerBottom.Location = new System.Drawing.Point(0, 0);
            this.splitContainerBottom.Name = "splitContainerBottom";
            this.splitContainerBottom.Panel1.Controls.Add(this.ptxtLegalBase);
            this.splitContainerBottom.Panel1.Controls.Add(this.label1);
            this.splitContainerBottom.Panel1.MinSize = 50;
            this.splitContainerBottom.Panel1.Text = "Panel1";
            this.splitContainerBottom.Panel2.Controls.Add(this.ptxtDescription);
            this.splitContainerBottom.Panel2.Controls.Add(this.label2);
            this.splitContainerBottom.Panel2.MinSize = 50;
            this.splitContainerBottom.Panel2.Text = "Panel2";
            this.splitContainerBottom.Size = new System.Drawing.Size(455, 185);
            this.splitContainerBottom.SplitterPosition = 69;
            this.splitContainerBottom.TabIndex = 133;
            this.splitContainerBottom.Text = "splitContainerBottom";
            // 
            // ptxtLegalBase
            // 
            this.ptxtLegalBase.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtLegalBase.AutoScrollBar = true;
            this.ptxtLegalBase.DataField = "LegalBase";
            this.ptxtLegalBase.Location = new System.Drawing.Point(107, 3);
            this.ptxtLegalBase.MaxLength = 0;
            this.ptxtLegalBase.Name = "ptxtLegalBase";
            this.ptxtLegalBase.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtLegalBase.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ptxtLegalBase.Size = new System.Drawing.Size(344, 63);
            this.ptxtLegalBase.TabIndex = 10;
            this.ptxtLegalBase.TypeCode = ZallaFen.DataHandler.enuSqlType.Csql;
            this.ptxtLegalBase.UseParentFont = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(98, 16);
            this.label1.TabIndex = 129;
            this.label1.Text = "Rechtsgrundlage";
            // 
            // ptxtDescription
            // 
            this.ptxtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtDescription.AutoScrollBar = true;
            this.ptxtDescription.DataField = "Description";
            this.ptxtDescription.Location = new System.Drawing.Point(107, 3);
            this.ptxtDescription.MaxLength = 0;
            this.ptxtDescription.Name = "ptxtDescription";
            this.ptxtDescription.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDescription.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ptxtDescription.Size = new System.Drawing.Size(344, 104);
            this.ptxtDescription.TabIndex = 14;
            this.ptxtDescription.TypeCode = ZallaFen.DataHandler.enuSqlType.Csql;
            this.ptxtDescription.UseParentFont = true;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(98, 16);
            this.label2.TabIndex = 131;
            this.label2.Text = "Beschreibung";
            // 
            // pcbiTypeOfPerson
            // 
            this.pcbiTypeOfPerson.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.pcbiTypeOfPerson.Appearance.BackColor = Color.Transparent;
            this.pcbiTypeOfPerson.Appearance.Options.UseBackColor = true;
            this.pcbiTypeOfPerson.DataField = "IdPrivacyPerson";
            this.pcbiTypeOfPerson.DataSource = null;
            this.pcbiTypeOfPerson.DisplayMember = "";
            this.pcbiTypeOfPerson.Location = new System.Drawing.Point(110, 17);
            this.pcbiTypeOfPerson.Margin = new System.Windows.Forms.Padding(1);
            this.pcbiTypeOfPerson.Modified = false;
            this.pcbiTypeOfPerson.Name = "pcbiTypeOfPerson";
            this.pcbiTypeOfPerson.ReadOnly = false;
            this.pcbiTypeOfPerson.Size = new System.Drawing.Size(344, 24);
            this.pcbiTypeOfPerson.SizeCombo = 80;
            this.pcbiTypeOfPerson.TabIndex = 2;
            this.pcbiTypeOfPerson.UseParentFont = true;
            this.pcbiTypeOfPerson.ValueMember = "";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(6, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(98, 20);
            this.label5.TabIndex = 128;
            this.label5.Text = "Personengruppe";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(418, 413);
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
            this.btnCheck.Location = new System.Drawing.Point(372, 413);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Übernehmen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnCheck.SuperTip = superToolTip2;
            this.btnCheck.TabIndex = 20;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // lblFieldName
            // 
            this.lblFieldName.Location = new System.Drawing.Point(6, 56);
            this.lblFieldName.Name = "lblFieldName";
            this.lblFieldName.Size = new System.Drawing.Size(98, 16);
            this.lblFieldName.TabIndex = 3;
            this.lblFieldName.Text = "Datenkategorie";
            // 
            // ptxtFieldName
            // 
            this.ptxtFieldName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtFieldName.DataField = "Fieldname";
            this.ptxtFieldName.Location = new System.Drawing.Point(110, 53);
            this.ptxtFieldName.MaxLength = 200;
            this.ptxtFieldName.Name = "ptxtFieldName";
            this.ptxtFieldName.Properties.MaxLength = 200;
            this.ptxtFieldName.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtFieldName.Size = new System.Drawing.Size(344, 20);
            this.ptxtFieldName.TabIndex = 4;
            this.ptxtFieldName.TypeCode = ZallaFen.DataHandler.enuSqlType.Csql;
            this.ptxtFieldName.UseParentFont = true;
            // 
            // frmPrivacy_DataTypes
            // 
            this.ClientSize = new System.Drawing.Size(466, 460);
            this.Controls.Add(this.pnlDatas);
            this.KeyPreview = true;
            this.LookAndFeel.SkinName = "The Asphalt World";
            this.Name = "frmPrivacy_DataTypes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Kategorie erfassen";
            this.Load += new System.EventHandler(this.frmPrivacy_DataTypes_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmPrivacy_DataTypes_HelpRequested);
            this.pnlDatas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).EndInit();
            this.splitContainerMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lvwCategories)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerBottom)).EndInit();
            this.splitContainerBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtLegalBase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtFieldName.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private void frmPrivacy_DataTypes_Load(object sender, System.EventArgs e)
        {
            try
            {
                mclsAppSettings.SetupForm(this);

                // The person-group combo is filled before DisplayAtForm, so the record's stored
                // IdPrivacyPerson can be matched against existing entries.
                mclsAppSettings.Constants.FillListControl(mclsAppSettings.Constants.TypePrivacyPersonGroups, pcbiTypeOfPerson);

                mclsAppSettings.TranslateSDCombiBoxColumns(this);

                mclsDataTypes.SetupForm(this);
                mclsDataTypes.DisplayAtForm(this);

                // The recipient list is loaded after the record is displayed; its query uses the
                // record's IdAuto.
                this.DisplayRecipients();

                ptxtLegalBase.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;
                ptxtDescription.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;

                // An empty registry value means no position was stored, so the designer defaults
                // stay in place (128 at the top, 69 at the bottom).
                string strSize = RoutinesWin32.Registry.GetValueFromRegistry(AppSettings.RegistryPath, "Privacy_DataTypes_Splitter_Top");
                if (strSize != "")
                {
                    splitContainerMain.SplitterPosition = DataHandler.CInt(strSize);
                }

                strSize = RoutinesWin32.Registry.GetValueFromRegistry(AppSettings.RegistryPath, "Privacy_DataTypes_Splitter_Bottom");
                if (strSize != "")
                {
                    splitContainerBottom.SplitterPosition = DataHandler.CInt(strSize);
                }

                // Refresh Person
                if (mclsDataTypes.EditMode == TableHandler.enuEditModes.emAdd)
                {
                    // A new record starts with the first person group selected instead of none.
                    pcbiTypeOfPerson.SelectFirstItem();
                }

                // In delete mode the record is shown read-only. The recipient list and the save
                // button are disabled explicitly, which leaves only Cancel as a way out.
                if (mclsDataTypes.EditMode == TableHandler.enuEditModes.emDelete)
                {
                    ScreenHandler.SetEditMode(pnlDatas, false, mclsAppSettings.IniValues.AllowCopyInDisabledMode);
                    lvwCategories.Enabled = false;
                    btnCheck.Enabled = false;
                }

                mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception exA)
            {
                mclsAppSettings.ExHandler.ShowException(exA);
            }
        }

        private void splitContainerBottom_SplitterMoved(object sender, System.EventArgs e)
        {
            RoutinesWin32.Registry.StoreValueInRegistry(AppSettings.RegistryPath, "Privacy_DataTypes_Splitter_Bottom", splitContainerBottom.SplitterPosition.ToString());
        }

        private void splitContainerMain_SplitterMoved(object sender, System.EventArgs e)
        {
            RoutinesWin32.Registry.StoreValueInRegistry(AppSettings.RegistryPath, "Privacy_DataTypes_Splitter_Top", splitContainerMain.SplitterPosition.ToString());
        }

        /// <summary>
        /// Opens the help page for this dialog and marks the request as handled so no further help
        /// handling runs.
        /// </summary>
        private void frmPrivacy_DataTypes_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            AppRoutines.DisplayHelp(this, "verfahrensverzeichnis.htm");
            hlpevent.Handled = true;
        }

        private void btnCheck_Click(object sender, System.EventArgs e)
        {

            // The form closes and reports success only when the save committed. On failure the
            // exception has already been shown, and the user can correct the input.
            if (this.RecordUpdate())
            {
                mbOkClicked = true;
                this.Close();
            }

        }

        /// <summary>
        /// Closes without saving. mbOkClicked keeps its default value of false, so the caller can
        /// tell a cancel from a save.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

    }
}
