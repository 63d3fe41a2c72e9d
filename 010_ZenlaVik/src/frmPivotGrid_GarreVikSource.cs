/*
 * Lets the user pick a data source from the current connection (a table, view, stored procedure or
 * function) or type or load an SQL script, preview its rows in a grid, and open those rows in a
 * pivot dialog. On load, SetupGroupControl disables the radio choices the database type cannot
 * serve, SetupCombo fills the four name combos, and DisplayFromGroup shows only the combo that
 * matches the radio choice. LoadDatas and DisplayPivot each build SQL text from the selected tab
 * and radio index through SQLString or SQLProcedureOrFunctionString, fill a DataSet through an
 * adapter and copy its first table. Procedure and function arguments are collected into
 * lstParameters by LoadDatas, and DisplayPivot reuses them, so previewing must come before opening
 * the pivot for routines that take inputs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Text;
using DevExpress.XtraGrid;
using DevExpress.XtraBars;
using DevExpress.XtraTab;
using ZallaFen;
using SupportedDatabases = ZallaFen.DataHandler.SupportedDatabases;
using enuExHandling = ZallaFen.ExHandler.enuExHandling;
using SDDBConnection = ZallaFen.DBConnection.SDDBConnection;
using ZallaFen.Controls.IO;

namespace ZenlaVik
{
	public class frmPivotGrid_GarreVikSource : DevExpress.XtraEditors.XtraForm
	{
		#region Variables

		/// <summary>
		/// Settings object handed in by the caller and used throughout: connection, database type,
		/// name translation, messages, exception display, context menus and saving the form's
		/// values on Dispose.
		/// </summary>
		private AppSettings mclsAppSettings;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.ComboBoxEdit cmbDataTables;
		private DevExpress.XtraEditors.ComboBoxEdit cmbDataViews;
		private DevExpress.XtraEditors.RadioGroup radioGroupKind;
		private DevExpress.XtraGrid.GridControl grdDatas;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.SimpleButton btnLoadDatas;
        /// <summary>
        /// SQL literal text of each routine argument, in the order the input parameters were
        /// prompted. It is cleared by LoadDatas and by a procedure or function selection change, so
        /// arguments typed for one routine are never joined to another.
        /// </summary>
        private List<string> lstParameters = new List<string>();
		private DevExpress.XtraEditors.SimpleButton btnCheck;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.ComboBoxEdit cmbDataFunctions;
        private DevExpress.XtraEditors.ComboBoxEdit cmbDataProcedures;
        private XtraTabControl xtraTabControl1;
        private XtraTabPage TabPageDatabase;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private XtraTabPage TabPageScript;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.SimpleButton btnLoadScript;
        private SDMultiLineTextBox txtSqlScript;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView gridView1;

		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand1;

		#endregion

        #region Constructors

		/// <summary>
		/// SetFormValues is called before InitializeComponent creates the controls, and SetupForm
		/// only after they exist.
		/// </summary>
		public frmPivotGrid_GarreVikSource(AppSettings clsX)
		{
			mclsAppSettings = clsX;
            mclsAppSettings.SetFormValues(this);

			//
			// Erforderlich für die Unterstützung des Windows Form-Designers
			//
			InitializeComponent();

            mclsAppSettings.SetupForm(this);
		}

        #endregion

        #region Properties

        /// <summary>
        /// Builds "SELECT * FROM " plus the table name (radio index 0) or view name (index 1),
        /// after RemoveTranslation strips the combo text. Any other index, or an empty name, yields
        /// an empty string, which callers treat as "nothing selected". For example, if the stripped
        /// table name is T, the result is "SELECT * FROM T".
        /// </summary>
        private string SQLString
		{
            get
            {
                string tmpReturn = "SELECT * FROM ";

                string tmpView = "";

                switch (radioGroupKind.SelectedIndex)
                {
                    case 0:
                        tmpView = AppSettings.RemoveTranslation(cmbDataTables.Text);
                        break;
                    case 1:
                        tmpView = AppSettings.RemoveTranslation(cmbDataViews.Text);
                        break;
                }

                if (!string.IsNullOrEmpty(tmpView))
                {
                    tmpReturn += tmpView;
                }
                else
                {
                    tmpReturn = "";
                }

                return tmpReturn;
            }
		}

        /// <summary>
        /// Builds the call text for radio index 2 (procedure) or 3 (function), or returns an empty
        /// string. Each read asks the database for the routine's input parameters, and text is
        /// built only when their count equals lstParameters.Count. Arguments are joined by commas
        /// and wrapped in parentheses for functions and for Sqlite2 procedures. For example, with
        /// arguments a1 and a2, function F gives "Select * From F (a1,a2)" and procedure P on a
        /// non-Sqlite2 database gives "EXEC P a1,a2".
        /// </summary>
        private string SQLProcedureOrFunctionString
        {
            get
            {
                string tmpReturn = "";
                string tmpProcedure = "";

                switch (radioGroupKind.SelectedIndex)
                {
                    case 2:
                        {
                            if (mclsAppSettings.mDatabaseType == SupportedDatabases.Sqlite2)
                            {
                                tmpReturn = "CALL ";
                            }
                            else
                            {
                                tmpReturn = "EXEC ";
                            }

                            tmpProcedure = AppSettings.RemoveTranslation(cmbDataProcedures.Text);
                        }
                        break;
                    case 3:
                        {
                            tmpReturn = "Select * From ";

                            tmpProcedure = AppSettings.RemoveTranslation(cmbDataFunctions.Text);
                        }
                        break;
                }

                if (!string.IsNullOrEmpty(tmpProcedure))
                {
                    // A count mismatch happens when the user cancelled a prompt part way, or
                    // changed the routine after previewing. A routine with no inputs matches an
                    // empty list (0 == 0) and runs without prompting.
                    int tmpCount = SDDBConnection.GetInParameters(mclsAppSettings.Connection, tmpProcedure, null).Rows.Count;

                    if (tmpCount == lstParameters.Count)
                    {
                        tmpReturn = tmpReturn + tmpProcedure + " ";

                        if (radioGroupKind.SelectedIndex == 3 || mclsAppSettings.mDatabaseType == SupportedDatabases.Sqlite2)
                        {
                            tmpReturn = tmpReturn + "(";
                        }

                        for (int iProc = 0; iProc < lstParameters.Count; iProc++)
                        {
                            // The first condition is always true inside the loop, so in effect a
                            // comma goes before every argument except the first.
                            if (iProc < lstParameters.Count && iProc > 0)
                            {
                                tmpReturn = tmpReturn + ",";
                            }

                            tmpReturn = tmpReturn + lstParameters[iProc];
                        }

                        if (radioGroupKind.SelectedIndex == 3 || mclsAppSettings.mDatabaseType == SupportedDatabases.Sqlite2)
                        {
                            tmpReturn = tmpReturn + ")";
                        }
                    }
                    else
                    {
                        tmpReturn = "";
                    }
                }
                else
                {
                    tmpReturn = "";
                }

                return tmpReturn;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// The visibility update runs only when SetupCombo reports success. If filling the combos
        /// failed, the combos keep their designer visibility.
        /// </summary>
        private void frmPivotGrid_GarreVikSource_Load(object sender, System.EventArgs e)
        {
            SetupGroupControl();

            if (SetupCombo())
            {
                DisplayFromGroup();
            }
        }

        private void frmPivotGrid_GarreVikSource_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            // Marking the event handled stops the help request from passing on to a parent
            // control.
            AppRoutines.DisplayHelp(this, "datenanalyse.htm");
            hlpevent.Handled = true;
        }

		private void radioGroupKind_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            DisplayFromGroup();
        }

        private void btnLoadDatas_Click(object sender, System.EventArgs e)
        {
            LoadDatas();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void btnCheck_Click(object sender, System.EventArgs e)
        {
            DisplayPivot();
        }

        private void btnLoadScript_Click(object sender, System.EventArgs e)
        {
            LoadSqlScript();
        }

        /// <summary>
        /// Clearing the list forces the SQL builder's count check to fail until LoadDatas prompts
        /// again for the new procedure, unless that procedure has no inputs.
        /// </summary>
        private void cmbDataProcedures_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            lstParameters.Clear();
        }

        /// <summary>
        /// Same reason as for procedures: stale arguments must not be joined to a newly chosen
        /// function.
        /// </summary>
        private void cmbDataFunctions_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            lstParameters.Clear();
        }

        /// <summary>
        /// Rejects empty or whitespace-only input, so a parameter prompt can only be confirmed with
        /// some text.
        /// </summary>
        private static void inputBox_Validating(object sender, InputBoxValidatingArgs e)
        {
            if (e.Text.Trim().Length == 0)
            {
                e.Cancel = true;
                e.Message = "Required";
            }
        }

		/// <summary>
		/// Only row and column menus are replaced by the shared "GridStandard" context menu. The
		/// grid is registered as the menu source before the menu is built, and the menu opens at
		/// the click point. Other menu types are left untouched.
		/// </summary>
		private void gridView1_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e)
		{
			try
			{
                if (e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Row ||
                    e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Column)
                {
                    mclsAppSettings.SetMenuSource(grdDatas);
                    mclsAppSettings.ContextMenue(
					"GridStandard",
                        false, true, false, true).Show(
                        grdDatas, e.HitInfo.HitPoint);
				}
			}
			catch (Exception ex)
			{
                mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		#endregion

        #region Functions

        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            // Supplies the form border painter, built with the application's global default font
            // name.
            return new XtraFormPainter(this, LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

        /// <summary>
        /// Radio items are found by their values 2 (procedure) and 3 (function), which must match
        /// the values given in InitializeComponent. Firebird2 loses both routine choices and
        /// Sqlite2 loses only functions. Errors are shown and not rethrown.
        /// </summary>
        private void SetupGroupControl()
        {
            try
            {
                if (mclsAppSettings.mDatabaseType == SupportedDatabases.Firebird2)
                {
                    radioGroupKind.Properties.Items.GetItemByValue(3).Enabled = false;
                    radioGroupKind.Properties.Items.GetItemByValue(2).Enabled = false;
                }

                if (mclsAppSettings.mDatabaseType == SupportedDatabases.Sqlite2)
                {
                    radioGroupKind.Properties.Items.GetItemByValue(3).Enabled = false;
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

		/// <summary>
		/// Clears and refills all four combos, so it can run again without creating duplicates.
		/// Returns false after showing the exception if any lookup fails, and the Load handler then
		/// skips DisplayFromGroup.
		/// </summary>
		private bool SetupCombo()
		{
			try
			{
				///Tabellen einlesen und im ComboBox setzen
				///
				this.cmbDataTables.Properties.Items.Clear();
				this.cmbDataViews.Properties.Items.Clear();
                this.cmbDataProcedures.Properties.Items.Clear();
                this.cmbDataFunctions.Properties.Items.Clear();

				///Tabellen
				///
				DevExpress.XtraEditors.Controls.ComboBoxItem displayItem;
                DataTable dtLoad = mclsAppSettings.AllDataTables(enuExHandling.Fail);
                for (int i = 0; i < dtLoad.Rows.Count; i++)
                {
                    // Every table except "tblApplication" is listed, with its name passed through
                    // AddTranslation. SQLString strips that translation again with
                    // RemoveTranslation before querying.
                    if (dtLoad.Rows[i]["Tablename"].ToString() != "tblApplication")
                    {
					displayItem = new DevExpress.XtraEditors.Controls.ComboBoxItem();
                    displayItem.Value = mclsAppSettings.AddTranslation(dtLoad.Rows[i]["Tablename"].ToString());
					cmbDataTables.Properties.Items.Add(displayItem);
                }
                    }

				///Views
				///
                dtLoad = mclsAppSettings.AllDataViews(enuExHandling.Fail);
                for (int i = 0; i < dtLoad.Rows.Count; i++)
				{
					displayItem = new DevExpress.XtraEditors.Controls.ComboBoxItem();
                    // The view list is read by column position: the third column's value becomes
                    // the item. On Sqlite2 the second column is compared case-insensitively with
                    // the connection's database name, so only that database's views are listed.
                    displayItem.Value = dtLoad.Rows[i].ItemArray[2].ToString();

                    if (mclsAppSettings.mDatabaseType == SupportedDatabases.Sqlite2)
                    {
                        if (dtLoad.Rows[i].ItemArray[1].ToString().ToLower() == mclsAppSettings.Connection.Database.ToLower())
                        {
                            cmbDataViews.Properties.Items.Add(displayItem);
                        }
                    }
                    else
                    {
					cmbDataViews.Properties.Items.Add(displayItem);
				}
                }

                ///Procedures
                ///
                List<string> lstProcedures;
                // Procedures are listed only for Sqlite2, MySQLOdbc and MsAccess2007. For any
                // other database type the procedure combo stays empty.
                if (mclsAppSettings.mDatabaseType == SupportedDatabases.Sqlite2 ||
                    mclsAppSettings.mDatabaseType == SupportedDatabases.MySQLOdbc ||
                    mclsAppSettings.mDatabaseType == SupportedDatabases.MsAccess2007)
                {
                    lstProcedures = SDDBConnection.GetTableProcedures(mclsAppSettings.Connection, null);

                    for (int i = 0; i < lstProcedures.Count; i++)
                    {
                        displayItem = new DevExpress.XtraEditors.Controls.ComboBoxItem();
                        displayItem.Value = lstProcedures[i];
                        this.cmbDataProcedures.Properties.Items.Add(displayItem);
                    }
                }

                ///Functions
                ///
                List<string> lstFunctions;
                // Functions are listed only for MySQLOdbc and MsAccess2007. For other types whose
                // function radio item stays enabled, the combo is empty.
                if (mclsAppSettings.mDatabaseType == SupportedDatabases.MySQLOdbc ||
                    mclsAppSettings.mDatabaseType == SupportedDatabases.MsAccess2007)
                {
                    lstFunctions = SDDBConnection.GetTableFunctions(mclsAppSettings.Connection, null);

                    for (int i = 0; i < lstFunctions.Count; i++)
                    {
                        displayItem = new DevExpress.XtraEditors.Controls.ComboBoxItem();
                        displayItem.Value = lstFunctions[i];
                        this.cmbDataFunctions.Properties.Items.Add(displayItem);
                    }
                }

				return true;
			}
			catch (Exception ex)
			{
                mclsAppSettings.ExHandler.ShowException(ex);
				return false;
			}
		}

        /// <summary>
        /// Fills the preview grid from the chosen source. The grid is unbound and the argument list
        /// cleared first, so a failed or cancelled load leaves an empty preview and no stale
        /// arguments.
        /// </summary>
        private void LoadDatas()
		{
			try
			{
                this.grdDatas.DataSource = null;
                lstParameters.Clear();

                if (xtraTabControl1.SelectedTabPage == TabPageDatabase)
                {
                    switch (radioGroupKind.SelectedIndex)
                    {
                        case 0:
                        case 1:
                            // SQLString is read twice here; both reads depend only on the current
                            // radio index and combo text.
                            if (!string.IsNullOrEmpty(SQLString))
                            {
                                IDataAdapter daX = SDDBConnection.GetAdapter(mclsAppSettings.Connection, SQLString);

                                DataSet dsLoadTable = new DataSet();

                                daX.Fill(dsLoadTable);
                                // The first table is copied before the DataSet is disposed, so the
                                // grid keeps its own table. PopulateColumns then rebuilds the
                                // columns for whatever schema the new source has.
                                grdDatas.DataSource = dsLoadTable.Tables[0].Copy();

                                gridView1.PopulateColumns();
                                gridView1.BestFitColumns();

                                dsLoadTable.Dispose();
                            }
                            break;
                        case 2:
                            {
                                // Each input parameter reported by the connection is prompted for
                                // in order, labelled with its name and data type. The answers are
                                // turned into SQL literals in that same order, which becomes the
                                // argument order of the call.
                                String tmpProcedure = AppSettings.RemoveTranslation(cmbDataProcedures.Text);

                                DataTable tmpTable = SDDBConnection.GetInParameters(mclsAppSettings.Connection, tmpProcedure, null);

                                //Eingabeparameter abfragen
                                for (int iProc = 0; iProc < tmpTable.Rows.Count; iProc++)
                                {
                                    InputBoxResult tmpValue = frmInputBox.Show("Parameter " + tmpTable.Rows[iProc]["parameter_name"].ToString(), "Datentyp: " + tmpTable.Rows[iProc]["data_type"].ToString(), "", new InputBoxValidatingHandler(inputBox_Validating));
                                    if (tmpValue.OK)
                                    {
                                        AddParameter2List(tmpValue.Text, tmpTable.Rows[iProc]["data_type"].ToString());
                                    }
                                    else
                                    {
                                        // Cancelling any prompt leaves the method at once, with
                                        // the grid empty and lstParameters only partly filled. A
                                        // later SQL build then fails its count check, and the font
                                        // step at the end is skipped.
                                        return;
                                    }
                                }

                                string tmpSQLString = SQLProcedureOrFunctionString;

                                IDataAdapter daX = SDDBConnection.GetAdapter(mclsAppSettings.Connection, tmpSQLString);

                                DataSet dsLoadTable = new DataSet();

                                daX.Fill(dsLoadTable);
                                grdDatas.DataSource = dsLoadTable.Tables[0].Copy();

                                gridView1.PopulateColumns();
                                gridView1.BestFitColumns();

                                dsLoadTable.Dispose();
                            }
                            break;
                        case 3:
                            {
                                //Eingabeparameter abfragen
                                String tmpFunction = AppSettings.RemoveTranslation(cmbDataFunctions.Text);

                                // Function handling mirrors the procedure branch. Only the combo
                                // read and the SQL prefix chosen by SQLProcedureOrFunctionString
                                // differ.
                                DataTable tmpTable = SDDBConnection.GetInParameters(mclsAppSettings.Connection, tmpFunction, null);

                                for (int iProc = 0; iProc < tmpTable.Rows.Count; iProc++)
                                {
                                    InputBoxResult tmpValue = frmInputBox.Show("Parameter " + tmpTable.Rows[iProc]["parameter_name"].ToString(), "Datentyp: " + tmpTable.Rows[iProc]["data_type"].ToString(), "", new InputBoxValidatingHandler(inputBox_Validating));
                                    if (tmpValue.OK)
                                    {
                                        AddParameter2List(tmpValue.Text, tmpTable.Rows[iProc]["data_type"].ToString());
                                    }
                                    else
                                    {
                                        return;
                                    }
                                }

                                string tmpSQLString = SQLProcedureOrFunctionString;

                                IDataAdapter daX = SDDBConnection.GetAdapter(mclsAppSettings.Connection, tmpSQLString);

                                DataSet dsLoadTable = new DataSet();

                                daX.Fill(dsLoadTable);
                                grdDatas.DataSource = dsLoadTable.Tables[0].Copy();

                                gridView1.PopulateColumns();
                                gridView1.BestFitColumns();

                                dsLoadTable.Dispose();
                            }
                            break;
                    }
                }
                else
                {
                    // On the script tab, the text box content is sent to the adapter as it stands.
                    // An empty script only shows a message.
                    string mySQL = txtSqlScript.Text;

                    if (!string.IsNullOrEmpty(mySQL))
                    {
                        IDataAdapter daX = SDDBConnection.GetAdapter(mclsAppSettings.Connection, mySQL);

                        DataSet dsLoadTable = new DataSet();

                        daX.Fill(dsLoadTable);
                        grdDatas.DataSource = dsLoadTable.Tables[0].Copy();

                        gridView1.PopulateColumns();
                        gridView1.BestFitColumns();

                        dsLoadTable.Dispose();
                    }
                    else
                    {
                        mclsAppSettings.DisplayMessage("Bitte zuerst SQL Skript laden !");
                    }
                }

                // The grid font is reapplied after every path that gets here, including the ones
                // that loaded nothing.
                SDGridHelper.SetFont(this.grdDatas, GlobalSettings.WinFormsDefaultFontName, -1f);
            }
			catch (Exception ex)
			{
                mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

        private void AddParameter2List(string sParameter, string sDataType)
        {
            // Converts the typed text to an SQL value. CDbStringType2SDType maps the database type
            // name, CSqlVal formats the value for the current database type, and CString makes it
            // text for joining into the call.
            lstParameters.Add(DataHandler.CString(DataHandler.CSqlVal(sParameter, DataHandler.CDbStringType2SDType(sDataType), mclsAppSettings.mDatabaseType)));
        }

        /// <summary>
        /// Shows exactly one of the four combos for radio indexes 0 to 3. Any other index leaves
        /// the visibility as it was.
        /// </summary>
        private void DisplayFromGroup()
        {
            switch (radioGroupKind.SelectedIndex)
            {
                case 0:
                    this.cmbDataViews.Visible = false;
                    this.cmbDataTables.Visible = true;
                    this.cmbDataFunctions.Visible = false;
                    this.cmbDataProcedures.Visible = false;
                    break;

                case 1:
                    this.cmbDataViews.Visible = true;
                    this.cmbDataTables.Visible = false;
                    this.cmbDataFunctions.Visible = false;
                    this.cmbDataProcedures.Visible = false;
                    break;

                case 2:
                    this.cmbDataViews.Visible = false;
                    this.cmbDataTables.Visible = false;
                    this.cmbDataFunctions.Visible = false;
                    this.cmbDataProcedures.Visible = true;
                    break;

                case 3:
                    this.cmbDataViews.Visible = false;
                    this.cmbDataTables.Visible = false;
                    this.cmbDataFunctions.Visible = true;
                    this.cmbDataProcedures.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Runs the query again instead of reusing the preview rows. For procedures and functions
        /// it relies on the arguments collected by the last LoadDatas, so without a matching
        /// preview the SQL comes back empty and the user is asked to make a selection.
        /// </summary>
        private void DisplayPivot()
        {
            try
            {
                /// Daten lesen
                ///
                DataTable tmpTable = new DataTable("Records");

                string mySQL = "";

                if (xtraTabControl1.SelectedTabPage == TabPageDatabase)
                {
                    if (radioGroupKind.SelectedIndex == 0 || radioGroupKind.SelectedIndex == 1)
                    {
                        mySQL = this.SQLString;
                    }
                    else
                    {
                        mySQL = this.SQLProcedureOrFunctionString;
                    }
                }
                else
                {
                    mySQL = txtSqlScript.Text;
                }

                if (string.IsNullOrEmpty(mySQL))
                {
                    mclsAppSettings.DisplayMessage("Bitte zuerst Auswahl treffen oder Skript laden !");
                    return;
                }

                IDataAdapter daX = SDDBConnection.GetAdapter(mclsAppSettings.Connection, mySQL);

                DataSet dsLoadTable = new DataSet();

                daX.Fill(dsLoadTable);
                // Only the first result table is used. The copy lets the DataSet be disposed
                // before the pivot dialog opens.
                tmpTable = dsLoadTable.Tables[0].Copy();

                dsLoadTable.Dispose();

                if (tmpTable != null)
                {
                    // A result with no rows ends the method without a message. The demo licence
                    // check can also stop it before the dialog opens.
                    if (tmpTable.Rows.Count > 0)
                    {
                        if (mclsAppSettings.DemoLicenceHandler("Datenanalyse") == false)
                        {
                            return;
                        }

                        // The pivot dialog is shown modally and disposed as soon as it closes.
                        frmPivotGrid frmShow = new frmPivotGrid(mclsAppSettings, "", "", tmpTable, AppRoutines.RessourceTemplateType.TypeUnknownTable);
                        frmShow.ShowDialog();
                        frmShow.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Lets the user choose one existing .sql file and puts its whole content into the script
        /// box without running it. If the dialog is cancelled, the current script text is kept.
        /// </summary>
        private void LoadSqlScript()
        {
            try
            {
                string myFile = "";
                string myScript = "";

                using (System.Windows.Forms.OpenFileDialog dlgX = new System.Windows.Forms.OpenFileDialog())
                {
                    dlgX.Title = "Externe SQL Datei";
                    dlgX.Filter = "SQL Dateien (*.sql)|*.sql";
                    dlgX.CheckFileExists = true;
                    dlgX.Multiselect = false;

                    if (dlgX.ShowDialog() == DialogResult.OK)
                    {
                        myFile = dlgX.FileName;
                    }
                }

                if (!string.IsNullOrEmpty(myFile))
                {
                    // The file is decoded with Encoding.Default and not with an encoding detected
                    // from the file.
                    using (StreamReader srdFile = new StreamReader(myFile, System.Text.Encoding.Default))
                    {
                        myScript = srdFile.ReadToEnd();
                        srdFile.Close();
                    }
                    this.txtSqlScript.Text = myScript;
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

		#endregion

		#region Dispose

		protected override void Dispose( bool disposing )
		{
            // The form's values are saved on every Dispose call, whether or not disposing is true,
            // and before the designer components are released.
            mclsAppSettings.SetIniFormValues(this);

			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

		#endregion

		#region Vom Windows Form-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode kann nicht mit dem Code-Editor bearbeitet werden.
		/// </summary>
		private void InitializeComponent()
		{
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.TabPageDatabase = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.radioGroupKind = new DevExpress.XtraEditors.RadioGroup();
            this.cmbDataFunctions = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbDataTables = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbDataProcedures = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbDataViews = new DevExpress.XtraEditors.ComboBoxEdit();
            this.TabPageScript = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.btnLoadScript = new DevExpress.XtraEditors.SimpleButton();
            this.txtSqlScript = new ZallaFen.Controls.IO.SDMultiLineTextBox();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnLoadDatas = new DevExpress.XtraEditors.SimpleButton();
            this.grdDatas = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.TabPageDatabase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupKind.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDataFunctions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDataTables.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDataProcedures.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDataViews.Properties)).BeginInit();
            this.TabPageScript.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSqlScript.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDatas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.xtraTabControl1);
            this.panelControl1.Controls.Add(this.btnCheck);
            this.panelControl1.Controls.Add(this.btnCancel);
            this.panelControl1.Controls.Add(this.btnLoadDatas);
            this.panelControl1.Controls.Add(this.grdDatas);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(462, 403);
            this.panelControl1.TabIndex = 0;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xtraTabControl1.AppearancePage.Header.Options.UseFont = true;
            this.xtraTabControl1.Location = new System.Drawing.Point(11, 7);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.TabPageDatabase;
            this.xtraTabControl1.Size = new System.Drawing.Size(440, 140);
            this.xtraTabControl1.TabIndex = 829;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.TabPageDatabase,
            this.TabPageScript});
            // 
            // TabPageDatabase
            // 
            this.TabPageDatabase.Controls.Add(this.panelControl2);
            this.TabPageDatabase.Name = "TabPageDatabase";
            this.TabPageDatabase.Size = new System.Drawing.Size(433, 110);
            this.TabPageDatabase.Text = "Datenbank";
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.radioGroupKind);
            this.panelControl2.Controls.Add(this.cmbDataFunctions);
            this.panelControl2.Controls.Add(this.cmbDataTables);
            this.panelControl2.Controls.Add(this.cmbDataProcedures);
            this.panelControl2.Controls.Add(this.cmbDataViews);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(433, 110);
            this.panelControl2.TabIndex = 0;
            // 
            // radioGroupKind
            // 
            this.radioGroupKind.EditValue = 0;
            this.radioGroupKind.Location = new System.Drawing.Point(11, 5);
            this.radioGroupKind.Name = "radioGroupKind";
            this.radioGroupKind.Properties.Appearance.Options.UseFont = true;
            this.radioGroupKind.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, " Tabelle"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, " Sicht"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, " Prozedur"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(3, " Funktion")});
            this.radioGroupKind.Size = new System.Drawing.Size(90, 98);
            this.radioGroupKind.TabIndex = 6;
            this.radioGroupKind.SelectedIndexChanged += new System.EventHandler(this.radioGroupKind_SelectedIndexChanged);
            // 
            // cmbDataFunctions
            // 
            this.cmbDataFunctions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbDataFunctions.Location = new System.Drawing.Point(107, 82);
            this.cmbDataFunctions.Name = "cmbDataFunctions";
            this.cmbDataFunctions.Properties.Appearance.Options.UseFont = true;
            this.cmbDataFunctions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbDataFunctions.Size = new System.Drawing.Size(313, 21);
            this.cmbDataFunctions.TabIndex = 828;
            this.cmbDataFunctions.SelectedIndexChanged += new System.EventHandler(this.cmbDataFunctions_SelectedIndexChanged);
            // 
            // cmbDataTables
            // 
            this.cmbDataTables.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbDataTables.Location = new System.Drawing.Point(107, 7);
            this.cmbDataTables.Name = "cmbDataTables";
            this.cmbDataTables.Properties.Appearance.Options.UseFont = true;
            this.cmbDataTables.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbDataTables.Size = new System.Drawing.Size(313, 21);
            this.cmbDataTables.TabIndex = 3;
            // 
            // cmbDataProcedures
            // 
            this.cmbDataProcedures.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbDataProcedures.Location = new System.Drawing.Point(107, 57);
            this.cmbDataProcedures.Name = "cmbDataProcedures";
            this.cmbDataProcedures.Properties.Appearance.Options.UseFont = true;
            this.cmbDataProcedures.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbDataProcedures.Size = new System.Drawing.Size(313, 21);
            this.cmbDataProcedures.TabIndex = 827;
            this.cmbDataProcedures.SelectedIndexChanged += new System.EventHandler(this.cmbDataProcedures_SelectedIndexChanged);
            // 
            // cmbDataViews
            // 
            this.cmbDataViews.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbDataViews.Location = new System.Drawing.Point(107, 32);
            this.cmbDataViews.Name = "cmbDataViews";
            this.cmbDataViews.Properties.Appearance.Options.UseFont = true;
            this.cmbDataViews.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbDataViews.Size = new System.Drawing.Size(313, 21);
            this.cmbDataViews.TabIndex = 5;
            // 
            // TabPageScript
            // 
            this.TabPageScript.Controls.Add(this.panelControl3);
            this.TabPageScript.Name = "TabPageScript";
            this.TabPageScript.Size = new System.Drawing.Size(433, 110);
            this.TabPageScript.Text = "Skript";
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.btnLoadScript);
            this.panelControl3.Controls.Add(this.txtSqlScript);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl3.Location = new System.Drawing.Point(0, 0);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(433, 110);
            this.panelControl3.TabIndex = 0;
            // 
            // btnLoadScript
            // 
            this.btnLoadScript.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLoadScript.Appearance.Options.UseFont = true;
            this.btnLoadScript.Location = new System.Drawing.Point(348, 81);
            this.btnLoadScript.Name = "btnLoadScript";
            this.btnLoadScript.Size = new System.Drawing.Size(78, 24);
            this.btnLoadScript.TabIndex = 1;
            this.btnLoadScript.Text = "Skript laden";
            this.btnLoadScript.Click += new System.EventHandler(this.btnLoadScript_Click);
            // 
            // txtSqlScript
            // 
            this.txtSqlScript.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSqlScript.AutoScrollBar = false;
            this.txtSqlScript.DataField = "";
            this.txtSqlScript.Location = new System.Drawing.Point(7, 7);
            this.txtSqlScript.MaxLength = 0;
            this.txtSqlScript.Name = "txtSqlScript";
            this.txtSqlScript.Properties.Appearance.Options.UseFont = true;
            this.txtSqlScript.Properties.NullValuePromptAlwaysVisible = false;
            this.txtSqlScript.Size = new System.Drawing.Size(419, 68);
            this.txtSqlScript.TabIndex = 0;
            this.txtSqlScript.TypeCode = ZallaFen.NumTypes.eString;
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.Location = new System.Drawing.Point(367, 356);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Übernehmen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnCheck.SuperTip = superToolTip1;
            this.btnCheck.TabIndex = 826;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(411, 356);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Abbrechen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnCancel.SuperTip = superToolTip2;
            this.btnCancel.TabIndex = 825;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnLoadDatas
            // 
            this.btnLoadDatas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLoadDatas.Appearance.Options.UseFont = true;
            this.btnLoadDatas.Location = new System.Drawing.Point(363, 153);
            this.btnLoadDatas.Name = "btnLoadDatas";
            this.btnLoadDatas.Size = new System.Drawing.Size(88, 22);
            this.btnLoadDatas.TabIndex = 9;
            this.btnLoadDatas.Text = "Daten laden";
            this.btnLoadDatas.Click += new System.EventHandler(this.btnLoadDatas_Click);
            // 
            // grdDatas
            // 
            this.grdDatas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdDatas.Location = new System.Drawing.Point(11, 181);
            this.grdDatas.MainView = this.gridView1;
            this.grdDatas.Name = "grdDatas";
            this.grdDatas.Size = new System.Drawing.Size(440, 172);
            this.grdDatas.TabIndex = 8;
            this.grdDatas.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand1});
            this.gridView1.GridControl = this.grdDatas;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsFilter.UseNewCustomFilterDialog = true;
            this.gridView1.OptionsView.ShowBands = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.gridView1_ShowGridMenu);
            // 
            // gridBand1
            // 
            this.gridBand1.Caption = "Daten";
            this.gridBand1.Name = "gridBand1";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(11, 161);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(50, 14);
            this.labelControl2.TabIndex = 7;
            this.labelControl2.Text = "Vorschau";
            // 
            // frmPivotGrid_GarreVikSource
            // 
            this.ClientSize = new System.Drawing.Size(462, 403);
            this.Controls.Add(this.panelControl1);
            this.Name = "frmPivotGrid_GarreVikSource";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Datenquelle wählen";
            this.Load += new System.EventHandler(this.frmPivotGrid_GarreVikSource_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmPivotGrid_GarreVikSource_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.TabPageDatabase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupKind.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDataFunctions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDataTables.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDataProcedures.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDataViews.Properties)).EndInit();
            this.TabPageScript.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtSqlScript.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDatas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

    }
}
