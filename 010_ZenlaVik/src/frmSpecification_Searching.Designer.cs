using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Band;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using TXTextControl;
using ZallaFen;
using ZallaFen.Controls.IO;

namespace ZenlaVik
{
	public class frmSpecification_Searching : XtraForm
	{
		private bool boStartSearch;
		private AppSettings mclsAppSettings;

		private System.Data.DataTable mdtblRecords;
		
        private ZenlaVik.Tables.Specification_Books mclsBooks;

        private DevExpress.XtraEditors.SimpleButton btnSearch;
		private Panel pnlSelection;
        
		private DevExpress.XtraGrid.GridControl grdRecords;
        private DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView GridView1;
        private SDGridBand gridBand1;
        private DevExpress.XtraEditors.SimpleButton btnCheck;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.LabelControl labelControl1;
        private SDTextBox txtSuchfeld;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private SDComboBox pcmbBooks;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private SDComboBox pcmbSubGroup;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private SDComboBox pcmbGroup;

        private string msSelectedID = "";
		public string msSelectedIDBook = "";
		public string msDefaultValue = "";
		
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public frmSpecification_Searching(AppSettings clsX, bool StartSearch)
		{
			mclsAppSettings = clsX;
			mclsAppSettings.SetFormValues(this);

			
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();

			mclsAppSettings.SetupForm(this);

			mclsBooks = new ZenlaVik.Tables.Specification_Books(mclsAppSettings.Connection);

			boStartSearch = StartSearch;
		}

        public string SelectedID
        {
            get
            {
                return msSelectedID;
            }
        }

        public string SelectedIDBook
        {
            get
            {
                return msSelectedIDBook;
            }
        }

        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }


		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			mclsAppSettings.SetIniFormValues(this);

			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        private void FillComboGroups(string sBookId)
        {
            try
            {
                if (!String.IsNullOrEmpty(sBookId) &&
                    mclsBooks.Read(sBookId))
                {
                    mclsBooks.Groups.FillListControl(pcmbGroup);
                    pcmbGroup.Text = "";
                    pcmbSubGroup.DataSource = null;
                    pcmbSubGroup.Text = "";
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void FillComboSubGroups(string sBookId, string sGroupId)
        {
            try
            {
                if (!String.IsNullOrEmpty(sBookId) &&
                    !String.IsNullOrEmpty(sGroupId) &&
                    mclsBooks.Groups.Read(sBookId, sGroupId))
                {
                    mclsBooks.Groups.SubGroups.FillListControl(pcmbSubGroup, sBookId, sGroupId);
                    pcmbSubGroup.Text = "";
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void RecordSelected()
		{
			try
			{
                msSelectedIDBook = grdRecords.GetFocusedRowCellValue("IdBook");
                msSelectedID = grdRecords.GetFocusedRowCellValue("PosNr");

				if(!string.IsNullOrEmpty(msSelectedID))
				{
					this.Close();
				}
			}
			catch(Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

        private void SetupGrid()
        {
            try
            {
                gridBand1.Columns.Clear();
                GridView1.Columns.Clear();

                var column = AppRoutines.GetDefaultColumn("IdBook", "Leistungsbuch", false, 40);
                column.AppearanceCell.Options.UseTextOptions = true;
                column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                gridBand1.Columns.Add(column);
                this.GridView1.Columns.Add(column);

                column = AppRoutines.GetDefaultColumn("GroupNumber", "Gruppe", false, 40);
                column.AppearanceCell.Options.UseTextOptions = true;
                column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                gridBand1.Columns.Add(column);
                this.GridView1.Columns.Add(column);

                column = AppRoutines.GetDefaultColumn("SubGroupNumber", "Untergruppe", false, 40);
                column.AppearanceCell.Options.UseTextOptions = true;
                column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                gridBand1.Columns.Add(column);
                this.GridView1.Columns.Add(column);

                column = AppRoutines.GetDefaultColumn("PositionNumber", "Position", false, 40);
                column.AppearanceCell.Options.UseTextOptions = true;
                column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                gridBand1.Columns.Add(column);
                this.GridView1.Columns.Add(column);

                column = AppRoutines.GetDefaultColumn("PosNr", "Positionsnumer", true, 60);
                column.AppearanceCell.Options.UseTextOptions = true;
                column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                gridBand1.Columns.Add(column);
                this.GridView1.Columns.Add(column);

                column = AppRoutines.GetDefaultColumn("DescriptionLine1", "Kurztext 1", true, 100);
                gridBand1.Columns.Add(column);
                this.GridView1.Columns.Add(column);

                column = AppRoutines.GetDefaultColumn("DescriptionLine2", "Kurztext 2", true, 100);
                gridBand1.Columns.Add(column);
                this.GridView1.Columns.Add(column);

                column = AppRoutines.GetDefaultColumn("Quantity", "Menge", true, 50);
                gridBand1.Columns.Add(column);
                this.GridView1.Columns.Add(column);

                column = AppRoutines.GetDefaultColumn("Measure", "Einheit", true, 50);
                gridBand1.Columns.Add(column);
                this.GridView1.Columns.Add(column);

                column = AppRoutines.GetDefaultColumn("PiecePricePurchase", "Einzelpreis EK", true, 60);
                column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                column.DisplayFormat.FormatString = "{0:c2}";
                column.OptionsColumn.ReadOnly = true;
                column.AppearanceCell.BackColor = mclsAppSettings.ListColor_PurchasePrice;
                column.AppearanceCell.Options.UseBackColor = true;
                gridBand1.Columns.Add(column);
                this.GridView1.Columns.Add(column);

                column = AppRoutines.GetDefaultColumn("PiecePriceSales", "Einzelpreis VK", true, 60);
                column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                column.DisplayFormat.FormatString = "{0:c2}";
                column.OptionsColumn.ReadOnly = true;
                column.AppearanceCell.BackColor = mclsAppSettings.ListColor_SalesPrice;
                column.AppearanceCell.Options.UseBackColor = true;
                gridBand1.Columns.Add(column);
                this.GridView1.Columns.Add(column);

                #region Verbinden
                this.GridView1.Bands.AddRange(new SDGridBand[] { gridBand1});
                #endregion

                #region Gridlayout laden
                if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
                {
                    string sLayoutPath = AppSettings.AppPath + @"\Layout\"
                                                        + grdRecords.Name + "_"
                                                        + grdRecords.FindForm().Name + "_"
                                                        + mclsAppSettings.UserId + ".xml";
                    AppRoutines.RestoreGridLayout(grdRecords, sLayoutPath, false);
                }
                #endregion
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( frmSpecification_Searching ) );
            this.pnlSelection = new System.Windows.Forms.Panel();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.pcmbSubGroup = new ZallaFen.Controls.IO.SDComboBox();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.pcmbGroup = new ZallaFen.Controls.IO.SDComboBox();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.pcmbBooks = new ZallaFen.Controls.IO.SDComboBox();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtSuchfeld = new ZallaFen.Controls.IO.SDTextBox();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.grdRecords = new DevExpress.XtraGrid.GridControl();
            this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.pnlSelection.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.pcmbSubGroup.Properties ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.pcmbGroup.Properties ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.pcmbBooks.Properties ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.txtSuchfeld.Properties ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.grdRecords ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.GridView1 ) ).BeginInit();
            this.SuspendLayout();
            // 
            // pnlSelection
            // 
            this.pnlSelection.Controls.Add( this.labelControl3 );
            this.pnlSelection.Controls.Add( this.pcmbSubGroup );
            this.pnlSelection.Controls.Add( this.labelControl2 );
            this.pnlSelection.Controls.Add( this.pcmbGroup );
            this.pnlSelection.Controls.Add( this.labelControl15 );
            this.pnlSelection.Controls.Add( this.pcmbBooks );
            this.pnlSelection.Controls.Add( this.btnCancel );
            this.pnlSelection.Controls.Add( this.btnCheck );
            this.pnlSelection.Controls.Add( this.labelControl1 );
            this.pnlSelection.Controls.Add( this.txtSuchfeld );
            this.pnlSelection.Controls.Add( this.btnSearch );
            this.pnlSelection.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSelection.Location = new System.Drawing.Point( 0, 279 );
            this.pnlSelection.Name = "pnlSelection";
            this.pnlSelection.Size = new System.Drawing.Size( 503, 79 );
            this.pnlSelection.TabIndex = 0;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Location = new System.Drawing.Point( 331, 6 );
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size( 117, 14 );
            this.labelControl3.TabIndex = 57;
            this.labelControl3.Text = "Unterleistungsgruppe";
            // 
            // pcmbSubGroup
            // 
            this.pcmbSubGroup.DataField = "";
            this.pcmbSubGroup.DataSource = null;
            this.pcmbSubGroup.DisplayMember = "";
            this.pcmbSubGroup.EditValueAsSelected = false;
            this.pcmbSubGroup.Location = new System.Drawing.Point( 331, 22 );
            this.pcmbSubGroup.MaxLength = 0;
            this.pcmbSubGroup.Name = "pcmbSubGroup";
            this.pcmbSubGroup.Properties.Appearance.Options.UseFont = true;
            this.pcmbSubGroup.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton( DevExpress.XtraEditors.Controls.ButtonPredefines.Combo )} );
            this.pcmbSubGroup.ReadOnly = false;
            this.pcmbSubGroup.Size = new System.Drawing.Size( 120, 21 );
            this.pcmbSubGroup.TabIndex = 56;
            this.pcmbSubGroup.TypeCode = 0;
            this.pcmbSubGroup.ValueMember = "";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point( 205, 6 );
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size( 90, 14 );
            this.labelControl2.TabIndex = 55;
            this.labelControl2.Text = "Leistungsgruppe";
            // 
            // pcmbGroup
            // 
            this.pcmbGroup.DataField = "";
            this.pcmbGroup.DataSource = null;
            this.pcmbGroup.DisplayMember = "";
            this.pcmbGroup.EditValueAsSelected = false;
            this.pcmbGroup.Location = new System.Drawing.Point( 205, 22 );
            this.pcmbGroup.MaxLength = 0;
            this.pcmbGroup.Name = "pcmbGroup";
            this.pcmbGroup.Properties.Appearance.Options.UseFont = true;
            this.pcmbGroup.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton( DevExpress.XtraEditors.Controls.ButtonPredefines.Combo )} );
            this.pcmbGroup.ReadOnly = false;
            this.pcmbGroup.Size = new System.Drawing.Size( 120, 21 );
            this.pcmbGroup.TabIndex = 54;
            this.pcmbGroup.TypeCode = 0;
            this.pcmbGroup.ValueMember = "";
            this.pcmbGroup.SelectedIndexChanged += new System.EventHandler( this.pcmbGroup_SelectedIndexChanged );
            // 
            // labelControl15
            // 
            this.labelControl15.Appearance.Options.UseFont = true;
            this.labelControl15.Location = new System.Drawing.Point( 80, 6 );
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size( 78, 14 );
            this.labelControl15.TabIndex = 53;
            this.labelControl15.Text = "Leistungsbuch";
            // 
            // pcmbBooks
            // 
            this.pcmbBooks.DataField = "";
            this.pcmbBooks.DataSource = null;
            this.pcmbBooks.DisplayMember = "";
            this.pcmbBooks.EditValueAsSelected = false;
            this.pcmbBooks.Location = new System.Drawing.Point( 80, 22 );
            this.pcmbBooks.MaxLength = 0;
            this.pcmbBooks.Name = "pcmbBooks";
            this.pcmbBooks.Properties.Appearance.Options.UseFont = true;
            this.pcmbBooks.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton( DevExpress.XtraEditors.Controls.ButtonPredefines.Combo )} );
            this.pcmbBooks.ReadOnly = false;
            this.pcmbBooks.Size = new System.Drawing.Size( 119, 21 );
            this.pcmbBooks.TabIndex = 52;
            this.pcmbBooks.TypeCode = 0;
            this.pcmbBooks.ValueMember = "";
            this.pcmbBooks.SelectedIndexChanged += new System.EventHandler( this.pcmbBooks_SelectedIndexChanged );
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point( 40, 3 );
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size( 25, 25 );
            toolTipTitleItem1.Text = "Abbrechen";
            superToolTip1.Items.Add( toolTipTitleItem1 );
            this.btnCancel.SuperTip = superToolTip1;
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Click += new System.EventHandler( this.btnCancel_Click );
            // 
            // btnCheck
            // 
            this.btnCheck.Location = new System.Drawing.Point( 10, 3 );
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size( 25, 25 );
            toolTipTitleItem2.Text = "Übernehmen";
            superToolTip2.Items.Add( toolTipTitleItem2 );
            this.btnCheck.SuperTip = superToolTip2;
            this.btnCheck.TabIndex = 14;
            this.btnCheck.Click += new System.EventHandler( this.btnCheck_Click );
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point( 13, 34 );
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size( 62, 14 );
            this.labelControl1.TabIndex = 20;
            this.labelControl1.Text = "Suchbegriff";
            // 
            // txtSuchfeld
            // 
            this.txtSuchfeld.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.txtSuchfeld.DataField = "";
            this.txtSuchfeld.Location = new System.Drawing.Point( 10, 50 );
            this.txtSuchfeld.MaxLength = 0;
            this.txtSuchfeld.Name = "txtSuchfeld";
            this.txtSuchfeld.Properties.Appearance.Options.UseFont = true;
            this.txtSuchfeld.Properties.NullValuePromptAlwaysVisible = false;
            this.txtSuchfeld.Size = new System.Drawing.Size( 315, 21 );
            this.txtSuchfeld.TabIndex = 1;
            this.txtSuchfeld.TypeCode = 0;
            this.txtSuchfeld.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.txtSuchfeld_KeyPress );
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.btnSearch.Location = new System.Drawing.Point( 455, 14 );
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size( 45, 56 );
            toolTipTitleItem3.Text = "Suchen";
            superToolTip3.Items.Add( toolTipTitleItem3 );
            this.btnSearch.SuperTip = superToolTip3;
            this.btnSearch.TabIndex = 1;
            this.btnSearch.Click += new System.EventHandler( this.btnSearch_Click );
            // 
            // grdRecords
            // 
            this.grdRecords.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.grdRecords.Location = new System.Drawing.Point( 0, 0 );
            this.grdRecords.MainView = this.GridView1;
            this.grdRecords.Name = "grdRecords";
            this.grdRecords.Size = new System.Drawing.Size( 503, 276 );
            this.grdRecords.TabIndex = 2;
            this.grdRecords.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1} );
            this.grdRecords.DoubleClick += new System.EventHandler( this.grdRecords_DoubleClick );
            // 
            // GridView1
            // 
            this.GridView1.ActiveFilterEnabled = false;
            this.GridView1.GridControl = this.grdRecords;
            this.GridView1.Name = "GridView1";
            this.GridView1.OptionsFilter.UseNewCustomFilterDialog = true;
            this.GridView1.OptionsMenu.ShowGroupSummaryEditorItem = true;
            this.GridView1.OptionsView.ShowBands = false;
            this.GridView1.OptionsView.ShowGroupPanel = false;
            this.GridView1.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler( this.GridView1_CustomDrawGroupRow );
            this.GridView1.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler( this.GridView1_ShowGridMenu );
            // 
            // gridBand1
            // 
            this.gridBand1.Caption = "Dokumente";
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.OptionsBand.ShowCaption = false;
            this.gridBand1.Width = 548;
            // 
            // frmSpecification_Searching
            // 
            this.ClientSize = new System.Drawing.Size( 503, 358 );
            this.Controls.Add( this.grdRecords );
            this.Controls.Add( this.pnlSelection );
            this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
            this.KeyPreview = true;
            this.Name = "frmSpecification_Searching";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Suchen";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.frmSpecification_Searching_FormClosing );
            this.Load += new System.EventHandler( this.frmSpecificationSearching_Load );
            this.KeyDown += new System.Windows.Forms.KeyEventHandler( this.frmSpecificationSearching_KeyDown );
            this.pnlSelection.ResumeLayout( false );
            this.pnlSelection.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.pcmbSubGroup.Properties ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.pcmbGroup.Properties ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.pcmbBooks.Properties ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.txtSuchfeld.Properties ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.grdRecords ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.GridView1 ) ).EndInit();
            this.ResumeLayout( false );

		}
		#endregion

        private void frmSpecification_Searching_FormClosing(object sender, FormClosingEventArgs e)
        {
            mclsAppSettings.StoreGridViewTypeTblApplication(grdRecords);
        }

        private void frmSpecificationSearching_Load(object sender, EventArgs e)
        {
            try
            {
                SetupGrid();
                mclsBooks.FillListControl(pcmbBooks);

                if (!String.IsNullOrEmpty(msSelectedIDBook))
                {
                    ScreenHandler.ComboLocate(pcmbBooks, msSelectedIDBook);
                }

                mdtblRecords = new DataTable("tblSpecifications_Details");

                grdRecords.SetFont(GlobalSettings.WinFormsDefaultFontName);
                txtSuchfeld.Text = msDefaultValue;
                txtSuchfeld.Focus();

                if (boStartSearch)
                {
                    btnSearch.PerformClick();
                }
                else
                {
                    txtSuchfeld.Focus();
                }

                string sSavedViewType = mclsAppSettings.ReadTblApplication(grdRecords.GetDefaultRegistryValue(mclsAppSettings.UserId));
                if (!string.IsNullOrEmpty(sSavedViewType))
                {
                    grdRecords.ChangeViewType(sSavedViewType, grdRecords.GetDefaultGridLayoutPath(AppSettings.AppPath, mclsAppSettings.UserId, sSavedViewType));
                    grdRecords.MouseUp += mclsAppSettings.grd_MouseUp;
                }

                DevExpress.XtraEditors.Controls.Localizer.Active = (DevExpress.XtraEditors.Controls.Localizer)new ZallaFen.SDLocalizer();

                mclsAppSettings.IndivAfterOpen(this);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void btnSearch_Click(object sender, System.EventArgs e)
        {
            try
            {
                DataSet dtblRecords = new DataSet();

                mdtblRecords.Clear();

                if (pcmbBooks.SelectedValue.CString() != "")
                {
                    msSelectedIDBook = pcmbBooks.SelectedValue.ToString();
                }
                else
                {
                    msSelectedIDBook = "";
                }

                string sWhere = "";
                string sSQl = "SELECT * FROM tblSpecification_Positions";

                if (!String.IsNullOrEmpty(msSelectedIDBook))
                {
                    sWhere = String.Format(" WHERE IdBook='{0}'", msSelectedIDBook.Replace("'", "''")) ;
                }

                if (!String.IsNullOrEmpty(pcmbGroup.Text) && pcmbGroup.SelectedValue != null)
                {
                    if (String.IsNullOrEmpty(sWhere))
                    {
                        sWhere = " WHERE ";
                    }
                    else
                    {
                        sWhere += " AND ";
                    }

                    sWhere += String.Format(" GroupNumber = '{0}'", pcmbGroup.SelectedValue.ToString().Replace("'", "''"));
                }

                if (pcmbSubGroup.SelectedValue.CString() != "")
                {
                    if (string.IsNullOrEmpty(sWhere))
                    {
                        sWhere = " WHERE ";
                    }
                    else
                    {
                        sWhere += " AND ";
                    }

                    sWhere += String.Format(" SubGroupNumber = '{0}'", pcmbSubGroup.SelectedValue.CString().Replace("'", "''"));
                }

                string sEscaped = txtSuchfeld.Text.EscapeLikeValue();

                if (string.IsNullOrEmpty(sWhere))
                {
                    sWhere = " WHERE ";
                }
                else
                {
                    sWhere += " AND ";
                }

                sWhere += String.Format(" (PosNr LIKE '%{0}%'", sEscaped);
                sWhere += String.Format(" OR DescriptionLine1 LIKE '%{0}%'", sEscaped);
                sWhere += String.Format(" OR DescriptionLine2 LIKE '%{0}%')", sEscaped);

                ZallaFen.DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, sSQl + sWhere).Fill(dtblRecords);

                mdtblRecords = dtblRecords.Tables[0];

                grdRecords.Visible = false;
                grdRecords.DataSource = mdtblRecords;
                grdRecords.Visible = true;

                if (mdtblRecords.Rows.Count > 0)
                {
                    grdRecords.Focus();
                }
                else
                {
                    txtSuchfeld.Focus();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void txtSuchfeld_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                btnSearch.PerformClick();
                e.Handled = true;
            }
        }

        private void grdRecords_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                if (!this.GridView1.IsGroupRow(this.GridView1.FocusedRowHandle))
                {
                    RecordSelected();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.HandleInternalException(ex);
            }
        }

        private void frmSpecificationSearching_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
                e.Handled = true;
            }

            if (e.KeyCode == Keys.Return && grdRecords.Focused)
            {
                e.Handled = true;
                RecordSelected();
            }

            if(e.Control && e.KeyCode == Keys.F)
            {
                grdRecords.FilterSearch();
                e.Handled = true;
            }
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            try
            {
                if (!this.GridView1.IsGroupRow(this.GridView1.FocusedRowHandle))
                {
                    RecordSelected();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.HandleInternalException(ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void GridView1_ShowGridMenu(object sender, GridMenuEventArgs e)
        {
            try
            {
                if (e.MenuType == GridMenuType.Column ||
                    e.MenuType == GridMenuType.Row)
                {
                    mclsAppSettings.SetMenuSource(grdRecords);
                    mclsAppSettings.ContextMenue("GridStandard").Show(grdRecords, e.HitInfo.HitPoint);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void GridView1_CustomDrawGroupRow(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e)
        {
            var view = sender as GridView;
            var info = (e.Info as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo);
            string sText = info.Column.Caption;
            if(string.IsNullOrEmpty(sText))
            {
                sText = info.Column.ToString();
            }

            info.GroupText = sText + ": " + info.EditValue.CString() + " (Anzahl = " + view.GetChildRowCount(e.RowHandle) + ")";
        }

        private void pcmbBooks_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!((Control)sender).Focused)
            {
                return;
            }

            if (pcmbBooks.SelectedValue != null)
            {
                FillComboGroups(pcmbBooks.SelectedValue.ToString());
            }
        }

        private void pcmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!((Control)sender).Focused)
            {
                return;
            }

            if (pcmbBooks.SelectedValue != null && pcmbGroup.SelectedValue != null)
            {
                FillComboSubGroups(pcmbBooks.SelectedValue.ToString(), pcmbGroup.SelectedValue.ToString());
            }
        }
    }
}
