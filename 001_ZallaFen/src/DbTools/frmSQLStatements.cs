/*
 * A dialog of database maintenance tools that works through one open IDbConnection handed in by
 * the caller, on tables whose names start with "tbl". Its buttons follow one of two paths. Some
 * build a DELETE, UPDATE or SELECT text, store it in SQLStatement and close the form. Others run
 * their commands at once through ExecuteCommand, often inside a local transaction that is
 * committed at the end and rolled back in the catch. Table names shown in the combos are
 * translated with AppSettings.AddTranslation and turned back with RemoveTranslation before they
 * reach SQL. Column lists come from DataSchema, which reads a table's schema without reading its
 * rows.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ZallaFen;
using ZallaFen.Controls.IO;
using ZallaFen.DBConnection;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Resources;
using DevExpress.XtraTreeList.Nodes;
using MySql.Data.MySqlClient;

namespace DbTools
{
    public partial class frmSQLStatements : DevExpress.XtraEditors.XtraForm
    {

        /// <summary>
        /// Shared exception reporter. Most handlers pass their caught exception here with ExInform
        /// instead of letting it reach the caller.
        /// </summary>
        ExHandler mclsExHandler = new ExHandler();

        
        /// <summary>
        /// Holds the statement chosen by the buttons that do not execute anything themselves; they
        /// assign it and then call Close. It stays empty when the form is closed any other way or
        /// when a button that executes at once is used, because those buttons never touch it.
        /// </summary>
        public string SQLStatement = "";


        /// <summary>
        /// Set from the constructor. When true, Load hides the object group, the article-group and
        /// assembly delete buttons and the fixed update group, and the info text uses the other
        /// product wording.
        /// </summary>
        private bool mbIsClubVersion = false;
        /// <summary>
        /// The caller's connection. Every command and schema read in this form runs on it. The form
        /// never opens or closes it, so it has to be open before any button that reaches the
        /// database is used.
        /// </summary>
        private IDbConnection mconDb;
        /// <summary>
        /// Only btnProtocoll_Click uses it: it reads the DocsDetailsLogTable key and later writes
        /// it.
        /// </summary>
        private IniFileHandler mclsIniFileHandler = null;
        /// <summary>
        /// Read only by btnConnectionString_Click, which shows nothing while it is empty. Nothing
        /// in this form assigns it.
        /// </summary>
        public string msConnectionString = "";

        /// <summary>
        /// Supplies the display translation of table and column names (AddTranslation,
        /// RemoveTranslation) and the dictionary strings used in the table info line and the field
        /// tree.
        /// </summary>
        private AppSettings clsAppSettings = new AppSettings();

        /// <summary>
        /// Stores the connection, the version flag and the ini handler. Filling the combos waits
        /// for the Load event.
        /// </summary>
        public frmSQLStatements(IDbConnection connection, bool boClubVersion, IniFileHandler clsIniFileHandler)
        {
            InitializeComponent();

            this.mbIsClubVersion = boClubVersion;
            this.mconDb = connection;
            this.mclsIniFileHandler = clsIniFileHandler;
            // Localizer.Active is a static DevExpress setting, so this swaps the editor localizer
            // for every DevExpress editor in the process, not only for this form.
            DevExpress.XtraEditors.Controls.Localizer.Active = new SDLocalizer();
        }

        #region "Properties"

        /// <summary>
        /// True only when the connection's database is Access. It selects -1 instead of 1 as the
        /// stored true value, date() instead of CURRENT_TIMESTAMP and the Access join-update form,
        /// and it makes btnProtocoll refuse to run.
        /// </summary>
        private bool IsAccessDatabase
        {
            get
            {
                if (SDDBConnection.GetDatabaseFromConnection(this.mconDb) == DataHandler.SupportedDatabases.Access)
                {
                    return true;
                }
                return false;
            }
        }

        #endregion

        #region "Load"

        /// <summary>
        /// Fills the info memo, loads the table and condition combos through SetupCombos, and then
        /// sets which buttons are visible by database type and version flag.
        /// </summary>
        private void frmSQLStatements_Load(object sender, System.EventArgs e)
        {
            try
            {

                // Clears the designer caption so the import status label starts empty.
                // GetDataSourceFromFile and StartImport write their progress text into it later.
                this.lblImportDescription.Text = "";

                // The German notes describe the deletion order the foreign keys need, such as
                // assemblies before articles and contacts before addresses. The delete buttons
                // themselves run in whatever order the user clicks them.
                string sInfos = "WICHTIGE INFORMATIONEN!\r\nBitte sorgfältig durchlesen!";
                sInfos += "\r\n";
                sInfos += "\r\n";
                // Only the product wording differs between the two branches; the rest of the text
                // is shared.
                if (this.mbIsClubVersion)
                {
                    sInfos += "Da es sich bei der IxdeVex Datenbank um eine Access oder SQL Datenbank handelt und somit ein relationales Datenbankmodell zugrunde liegt, ist es wichtig beim Löschen von Datensätzen verschiedene Abhängigkeiten zu beachten:";
                }
                else
                {
                    sInfos += "Da es sich bei der ZenlaVik Datenbank um eine MS Access, MS SQL oder MySql Datenbankhandelt und somit ein relationales Datenbankmodell zugrunde liegt, ist es wichtig beim Löschen von Datensätzen verschiedene Abhängigkeiten zu beachten:";
                }
                sInfos += "\r\n";
                sInfos += "\r\n";
                sInfos += "So können beispielsweise die Artikel erst gelöscht werden, wenn die zugehörigen Stücklisten bereits zuvor gelöscht wurden. Gleich verhält es sich mit den Adressen. Hier müssen die Ansprechpartner aufgrund der Abhängigkeiten in der Datenbank zuerst gelöscht werden.";
                sInfos += "\r\n";
                sInfos += "\r\n";
                sInfos += "Bei den Dokumenten ist es noch etwas schwieriger. Hier muss aufgrund der Abhängigkeiten in der Datenbank folgende Reihenfolge eingehalten werden:";
                sInfos += "\r\n";
                sInfos += "Zuerst die Setpositionen, dann die Positionen, die Empfänger und zum Schluss die Dokumente selbst.";
                sInfos += "\r\n";
                sInfos += "\r\n";
                sInfos += "Ähnlich ist es auch bei den Objekten. Hier gilt folgende Reihenfolge:\r\n";
                sInfos += "Zuerst die Serviceberichte, dann die Teilobjekte und zum Schluss die eigentlichen Objekte löschen.";
                sInfos += "\r\n";
                sInfos += "\r\n";
                sInfos += "Falls Sie noch weitere Fragen haben erreichen sie uns über unsere Homepage\r\n";
                sInfos += "http:\\\\www.vendor.example";
                this.memInfos.Text = sInfos;
                // SetupCombos handles its own exceptions, so the visibility rules below still run
                // if reading the table list fails.
                this.SetupCombos();

                // The order of these two checks matters. This check hides the maintenance button
                // for every database other than SQL Server, and the MySQL check below turns it
                // back on. The result: SQL Server shows the language and maintenance buttons,
                // MySQL shows the article-length and maintenance buttons, and Access and the other
                // types show none of the three.
                if (SDDBConnection.GetDatabaseFromConnection(this.mconDb) == DataHandler.SupportedDatabases.MicrosoftSql)
                {
                    this.btnSQLGerman.Visible = true;
                    this.btnSqlDBPerformance.Visible = true;
                }
                else
                {
                    this.btnSQLGerman.Visible = false;
                    this.btnSqlDBPerformance.Visible = false;
                }

                if (SDDBConnection.GetDatabaseFromConnection(this.mconDb) == DataHandler.SupportedDatabases.MySql)
                {
                    this.btnChangeArticleLenght.Visible = true;
                    this.btnSqlDBPerformance.Visible = true;
                }
                else
                {
                    // Only the article-length button is hidden here; btnSqlDBPerformance keeps
                    // whatever the SQL Server check set.
                    this.btnChangeArticleLenght.Visible = false;
                }

                // The club version only hides controls. Nothing is made visible when the flag is
                // false, so the designer's visibility stays in force.
                if (this.mbIsClubVersion)
                {
                    this.grpObjects.Visible = false;
                    this.btnDeleteAllArticleGoups.Visible = false;
                    this.btnDeleteAllAssemblies.Visible = false;
                    this.grpUpdateFix.Visible = false;
                }

            }
            catch (Exception ex)
            {
                // Load failures are only reported, and the form still opens with whatever was set
                // before the error.
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExInform);
            }

        }
        #endregion


        #region "Functions & Subs"

        /// <summary>
        /// Fills the four table combos from AllDataTables and the four condition combos with the
        /// operators "=", "wie", "&lt;" and "&gt;". It only adds items, so every call appends
        /// another full set. Load is the only caller here.
        /// </summary>
        private void SetupCombos()
        {
            try
            {
                ComboBoxItem clsComboItem;

                // AllDataTables returns the tbl-prefixed base tables sorted by name, or null after
                // reporting an error. A null result throws on Rows and lands in the catch below,
                // which leaves the table combos empty.
                DataTable dtblAll = this.AllDataTables();
                for (int i = 0; i <= dtblAll.Rows.Count - 1; i++)
                {
                    // tblApplication is excluded from every combo, so it can't be picked for
                    // delete, update, info or import.
                    if (!Convert.ToString(dtblAll.Rows[i]["Tablename"]).Equals("tblApplication"))
                    {
                        // One ComboBoxItem instance is shared by all four combos. Its Value is the
                        // translated display text, and each handler converts it back with
                        // RemoveTranslation before putting it into SQL.
                        clsComboItem = new ComboBoxItem();
                        clsComboItem.Value = this.clsAppSettings.AddTranslation(dtblAll.Rows[i]["Tablename"].ToString());
                        this.cmbDataTables.Properties.Items.Add(clsComboItem);
                        this.cmbUpdateTable.Properties.Items.Add(clsComboItem);
                        this.cmbTableInfo.Properties.Items.Add(clsComboItem);
                        this.cmbUpdateTableImport.Properties.Items.Add(clsComboItem);
                    }
                }

                // These four operator texts are matched literally later. "wie" becomes LIKE with
                // the value wrapped in %...%; the other three are copied into the statement as
                // they stand.
                clsComboItem = new ComboBoxItem("=");
                this.cmbCondition.Properties.Items.Add(clsComboItem);
                this.cmbCondition2.Properties.Items.Add(clsComboItem);
                this.cmbUpdateCondition1.Properties.Items.Add(clsComboItem);
                this.cmbUpdateCondition2.Properties.Items.Add(clsComboItem);
                clsComboItem = new ComboBoxItem("wie");
                this.cmbCondition.Properties.Items.Add(clsComboItem);
                this.cmbCondition2.Properties.Items.Add(clsComboItem);
                this.cmbUpdateCondition1.Properties.Items.Add(clsComboItem);
                this.cmbUpdateCondition2.Properties.Items.Add(clsComboItem);
                clsComboItem = new ComboBoxItem("<");
                this.cmbCondition.Properties.Items.Add(clsComboItem);
                this.cmbCondition2.Properties.Items.Add(clsComboItem);
                this.cmbUpdateCondition1.Properties.Items.Add(clsComboItem);
                this.cmbUpdateCondition2.Properties.Items.Add(clsComboItem);
                clsComboItem = new ComboBoxItem(">");
                this.cmbCondition.Properties.Items.Add(clsComboItem);
                this.cmbCondition2.Properties.Items.Add(clsComboItem);
                this.cmbUpdateCondition1.Properties.Items.Add(clsComboItem);
                this.cmbUpdateCondition2.Properties.Items.Add(clsComboItem);

            }
            catch (Exception ex)
            {
                // A failure here leaves the combos filled only up to the failing item.
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExInform);
            }

        }

        /// <summary>
        /// Rebinds both delete-condition field combos to the columns of the selected table. It does
        /// nothing while no table text is selected, so the old field list stays until a table is
        /// chosen.
        /// </summary>
        private void SetupComboFields()
        {

            try
            {
                if (!this.cmbDataTables.SelectedText.Equals(""))
                {
                    // Clearing the items and texts first drops any field chosen for the previous
                    // table, so the checks in btnIndividualDelete then see empty selections.
                    this.cmbDataField.Properties.Items.Clear();
                    this.cmbDataField2.Properties.Items.Clear();
                    this.cmbDataField.Text = "";
                    this.cmbDataField2.Text = "";

                    // DataSchema needs the real table name, so the display text is turned back
                    // first. If the schema can't be read, DataSchema shows the error and returns
                    // its empty column layout, and the combos end up with no fields.
                    DataTable dtblSchema = this.DataSchema(clsAppSettings.RemoveTranslation(this.cmbDataTables.SelectedText));
                    // Adds the display column to the schema table. ValueMember stays ColumnName,
                    // so SelectedValue yields the untranslated name that goes into SQL.
                    dtblSchema.Columns.Add(new DataColumn("Translation", Type.GetType("System.String")));
                    for (int i = 0; i <= dtblSchema.Rows.Count - 1; i++)
                    {
                        dtblSchema.Rows[i]["Translation"] = this.clsAppSettings.AddTranslation(dtblSchema.Rows[i]["ColumnName"].ToString());
                    }

                    this.cmbDataField.DisplayMember = @"Translation";
                    this.cmbDataField.ValueMember = @"ColumnName";
                    this.cmbDataField2.DisplayMember = @"Translation";
                    this.cmbDataField2.ValueMember = @"ColumnName";

                    // Both combos share the same DataTable. btnIndividualDelete reads it back
                    // through DataSource to look up a column's type.
                    this.cmbDataField.DataSource = dtblSchema;
                    this.cmbDataField2.DataSource = dtblSchema;

                }

            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExInform);
            }

        }

        /// <summary>
        /// Does the same rebinding as SetupComboFields for the three update combos (the target
        /// field and two condition fields). There is no empty-selection check here, so DataSchema
        /// is called with whatever cmbUpdateTable shows.
        /// </summary>
        private void SetupComboUpdateFields()
        {

            try
            {

                this.cmbUpdateDataField.Properties.Items.Clear();
                this.cmbUpdateField1.Properties.Items.Clear();
                this.cmbUpdateField2.Properties.Items.Clear();
                this.cmbUpdateDataField.Text = "";
                this.cmbUpdateField1.Text = "";
                this.cmbUpdateField2.Text = "";


                // The same schema table becomes the source of all three combos.
                // btnIndividualUpdate reads ColumnType from it for the SET value and for both
                // conditions.
                DataTable dtblSchema = this.DataSchema(clsAppSettings.RemoveTranslation(this.cmbUpdateTable.SelectedText));
                dtblSchema.Columns.Add(new DataColumn("Translation", Type.GetType("System.String")));
                for (int i = 0; i <= dtblSchema.Rows.Count - 1; i++)
                {
                    dtblSchema.Rows[i]["Translation"] = this.clsAppSettings.AddTranslation(dtblSchema.Rows[i]["ColumnName"].ToString());
                }

                this.cmbUpdateDataField.DisplayMember = @"Translation";
                this.cmbUpdateDataField.ValueMember = @"ColumnName";
                this.cmbUpdateField1.DisplayMember = @"Translation";
                this.cmbUpdateField1.ValueMember = @"ColumnName";
                this.cmbUpdateField2.DisplayMember = @"Translation";
                this.cmbUpdateField2.ValueMember = @"ColumnName";

                this.cmbUpdateDataField.DataSource = dtblSchema;
                this.cmbUpdateField1.DataSource = dtblSchema;
                this.cmbUpdateField2.DataSource = dtblSchema;

            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExInform);
            }

        }

        /// <summary>
        /// Reads the table list through the schema call of the connection's provider. It returns a
        /// two-column table (Tablename, Index) of base tables whose names start with "tbl", sorted
        /// by name. Any exception is reported and null is returned, so callers that use Rows
        /// directly depend on their own catch.
        /// </summary>
        private DataTable AllDataTables()
        {
            try
            {
                DataTable dtblSchema = null;
                // GetConnectionType picks the provider. Each provider needs its own cast because
                // IDbConnection itself has no schema method.
                SDDBConnection.DBConnectionType conType = SDDBConnection.GetConnectionType(this.mconDb);

                // When the type matches none of these cases, dtblSchema stays null, the loop below
                // throws, and the catch reports it and returns null.
                switch (conType)
                {
                    case SDDBConnection.DBConnectionType.OleDb:
                        // OLE DB takes four restriction values (catalog, schema, table name, table
                        // type). All null returns every table-like object, which the loop below
                        // then filters.
                        dtblSchema = ((OleDbConnection)this.mconDb).GetOleDbSchemaTable(OleDbSchemaGuid.Tables,
                            new object[] { null, null, null, null });
                        break;
                    case SDDBConnection.DBConnectionType.Odbc:
                        dtblSchema = ((OdbcConnection)this.mconDb).GetSchema(OdbcMetaDataCollectionNames.Tables);
                        break;
                    case SDDBConnection.DBConnectionType.Sql:
                        dtblSchema = ((SqlConnection)this.mconDb).GetSchema("Tables");
                        break;

                    case SDDBConnection.DBConnectionType.MySVQLCon:
                        dtblSchema = ((MySqlConnection)this.mconDb).GetSchema("Tables");
                        break;

                }

                // Index records the position among the kept rows before sorting, so after OrderBy
                // it need not match the row order.
                DataTable dtblResult = new DataTable("AllDataTables");
                int iIndex = 0;

                dtblResult.Columns.Add(new DataColumn("Tablename", Type.GetType("System.String")));
                dtblResult.Columns.Add(new DataColumn("Index", Type.GetType("System.Int32")));

                for (int i = 0; i <= dtblSchema.Rows.Count - 1; i++)
                {
                    // Accepts both spellings that providers use for an ordinary table, "TABLE" and
                    // "BASE TABLE". Views and system tables are skipped.
                    if (dtblSchema.Rows[i]["TABLE_TYPE"].ToString() == "TABLE" || dtblSchema.Rows[i]["TABLE_TYPE"].ToString() == "BASE TABLE")
                    {
                        // The ordinal comparison is case-sensitive, so a name starting with "TBL"
                        // or "Tbl" is left out.
                        if (dtblSchema.Rows[i]["TABLE_NAME"].ToString().StartsWith("tbl", StringComparison.Ordinal))
                        {
                            dtblResult.Rows.Add(new object[] { Convert.ToString(dtblSchema.Rows[i]["TABLE_NAME"]), iIndex });
                            iIndex++;
                        }
                    }
                }

                // The sort on "Tablename ASC" gives alphabetical combos and sets the order the
                // maintenance loops walk through the tables.
                return SDTableHelper.OrderBy(dtblResult, "Tablename ASC");

            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExInform);
                return null;
            }

        }

        /// <summary>
        /// Returns true only on an exact, case-sensitive match in AllDataTables, so only
        /// tbl-prefixed base tables can be found. It re-reads the whole table list on every call.
        /// </summary>
        private bool TableExist(string TableName)
        {

            DataTable dtblAll = this.AllDataTables();
            foreach (DataRow drCheck in dtblAll.Rows)
            {
                if (drCheck["Tablename"].ToString() == TableName)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Rebuilds the field tree for one table. Each column gets a top node with its name and
        /// child nodes for the .NET type, the maximum length for strings and the auto-increment
        /// marker. Primary-key columns get image 0; every other node gets image 1.
        /// </summary>
        private void DisplayTableProperties(string TableName)
        {

            // The schema is read before the tree is cleared. DataSchema reports its own errors and
            // returns an empty table, in which case the tree ends up empty.
            DataTable dtblSchema = this.DataSchema(TableName);
            this.treeListFields.Nodes.Clear();

            try
            {

                foreach (DataRow dr in dtblSchema.Rows)
                {
                    // AppendNode(null, null) adds a root node with no preset values. Its text is
                    // set through the "Caption" field that treeListColumnCaption binds to.
                    TreeListNode node = this.treeListFields.AppendNode(null, null);
                    if (DataHandler.CBoolean(dr["IsPrimaryKey"]))
                    {
                        node.ImageIndex = 0;
                        node.SelectImageIndex = 0;
                    }
                    else
                    {
                        node.ImageIndex = 1;
                        node.SelectImageIndex = 1;
                    }
                    node["Caption"] = Convert.ToString(dr["ColumnName"]);


                    TreeListNode node2 = this.treeListFields.AppendNode(null, node);
                    node2["Caption"] = Convert.ToString(dr["ColumnType"]);
                    node2.ImageIndex = 1;
                    node2.SelectImageIndex = 1;

                    // A length child is added only for strings. Example: a column reported as
                    // System.String with MaxLenght 50 gets the dictionary text for "Lenght"
                    // followed by ": 50".
                    if (Convert.ToString(dr["ColumnType"]) == "System.String")
                    {
                        TreeListNode node3 = this.treeListFields.AppendNode(null, node);
                        node3["Caption"] = this.clsAppSettings.Dictionary.GetString("Lenght") + ": " + Convert.ToString(dr["MaxLenght"]);
                        node3.ImageIndex = 1;
                        node3.SelectImageIndex = 1;
                    }

                    // CBoolean turns the stored AutoIncrement value into a bool, and only true
                    // adds the IdAuto child.
                    if (DataHandler.CBoolean(dr["AutoIncrement"]))
                    {
                        TreeListNode node4 = this.treeListFields.AppendNode(null, node);
                        node4["Caption"] = this.clsAppSettings.Dictionary.GetString("IdAuto");
                        node4.ImageIndex = 1;
                        node4.SelectImageIndex = 1;
                    }

                }

            }
            catch (Exception ex)
            {
                // Errors here go to a plain message box instead of mclsExHandler, and the nodes
                // appended so far stay in the tree.
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Overload for schema reads outside a transaction.
        /// </summary>
        private DataTable DataSchema(string Tablename)
        {
            return (this.DataSchema(Tablename, null));
        }

        /// <summary>
        /// Returns one row per column of the table: name, .NET type name, caption, primary-key
        /// flag, auto-increment flag and MaxLength, all taken from FillSchema rather than from
        /// data. The transaction argument lets the read run on a connection that already has a
        /// pending transaction, as btnText2Varchar needs. On failure the error is shown and the
        /// table comes back with its columns but no rows.
        /// </summary>
        private DataTable DataSchema(string Tablename, IDbTransaction transaction)
        {
            // The result layout is built before the try, so even a failed read returns a table
            // with these six columns. The combo bindings and type lookups rely on those columns
            // being present.
            DataTable dtblResult = new DataTable();
            DataColumn dcClm = new DataColumn();
            dcClm.DataType = Type.GetType("System.String");
            dcClm.ColumnName = "ColumnName";
            dtblResult.Columns.Add(dcClm);
            dcClm = new DataColumn();
            dcClm.DataType = Type.GetType("System.String");
            dcClm.ColumnName = "ColumnType";
            dtblResult.Columns.Add(dcClm);
            dcClm = new DataColumn();
            dcClm.DataType = Type.GetType("System.String");
            dcClm.ColumnName = "Caption";
            dtblResult.Columns.Add(dcClm);
            dcClm = new DataColumn();
            dcClm.DataType = Type.GetType("System.Boolean");
            dcClm.ColumnName = "IsPrimaryKey";
            dtblResult.Columns.Add(dcClm);
            dcClm = new DataColumn();
            dcClm.DataType = Type.GetType("System.Boolean");
            dcClm.ColumnName = "AutoIncrement";
            dtblResult.Columns.Add(dcClm);
            dcClm = new DataColumn();
            dcClm.DataType = Type.GetType("System.Int32");
            // Other code reads this column by the exact name MaxLenght, for example
            // DisplayTableProperties and btnText2Varchar.
            dcClm.ColumnName = "MaxLenght";
            dtblResult.Columns.Add(dcClm);
            try
            {

                // WHERE 1=2 matches no row, so only column metadata is transferred. The table name
                // is concatenated unquoted, so it has to be a plain identifier, such as the names
                // AllDataTables returns.
                string strSql = "SELECT * FROM " + Tablename + " WHERE 1=2";

                DataSet dtblSchema = new DataSet(Tablename);

                IDbCommand cmd = this.mconDb.CreateCommand();
                cmd.CommandText = strSql;
                // SqlClient requires a command on a connection with a pending local transaction to
                // carry that transaction, which is why the overload passes it through. Null is
                // fine outside a transaction.
                cmd.Transaction = transaction;

                SDDBConnection.DBConnectionType conType = SDDBConnection.GetConnectionType(this.mconDb);

                switch (conType)
                {
                    case SDDBConnection.DBConnectionType.OleDb:
                        OleDbDataAdapter dpt1 = new OleDbDataAdapter((OleDbCommand)cmd);
                        // SchemaType.Source keeps the database column names and fills PrimaryKey,
                        // AutoIncrement and MaxLength, which the loop below reads.
                        dpt1.FillSchema(dtblSchema, SchemaType.Source, Tablename);
                        break;
                    case SDDBConnection.DBConnectionType.Odbc:
                        OdbcDataAdapter dpt2 = new OdbcDataAdapter((OdbcCommand)cmd);
                        dpt2.FillSchema(dtblSchema, SchemaType.Source, Tablename);
                        break;
                    case SDDBConnection.DBConnectionType.Sql:
                        SqlDataAdapter dpt3 = new SqlDataAdapter((SqlCommand)cmd);
                        dpt3.FillSchema(dtblSchema, SchemaType.Source, Tablename);
                        break;
                    case SDDBConnection.DBConnectionType.MySVQLCon:
                        MySqlDataAdapter dpt4 = new MySqlDataAdapter((MySqlCommand)cmd);
                        dpt4.FillSchema(dtblSchema, SchemaType.Source, Tablename);
                        break;
                }

                // Tables[0] is the table FillSchema created under the given name in the otherwise
                // empty DataSet.
                foreach (DataColumn dc in dtblSchema.Tables[0].Columns)
                {
                    DataRow dr = dtblResult.NewRow();
                    dr["ColumnName"] = dc.ColumnName;
                    dr["ColumnType"] = dc.DataType.FullName;
                    dr["Caption"] = dc.Caption;
                    // DataColumn.MaxLength is -1 where no length applies, so MaxLenght carries a
                    // real length only for string columns.
                    dr["MaxLenght"] = dc.MaxLength;
                    dr["AutoIncrement"] = dc.AutoIncrement;

                    // PrimaryKey is a DataColumn[], so ArrayContainsField compares by ColumnName.
                    // A table without a key gives an empty array and therefore false.
                    object[] PrimaryKeyArray = dtblSchema.Tables[0].PrimaryKey;
                    dr["IsPrimaryKey"] = ArrayContainsField(PrimaryKeyArray, dc.ColumnName);

                    dtblResult.Rows.Add(dr);
                }

            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message);
            }

            return dtblResult;

        }
        /// <summary>
        /// Copies every column of the row into a ParamString under its column name, in column
        /// order, starting from an empty ParamString.
        /// </summary>
        private ParamString CDataRow2ParamString(DataRow dr)
        {
            ParamString prmStr = new ParamString("");

            for (int i = 0; i <= dr.Table.Columns.Count - 1; i++)
            {
                prmStr.SetValue(dr.Table.Columns[i].ColumnName, dr[i]);
            }

            return prmStr;
        }

        /// <summary>
        /// Checks whether a field name occurs in an array. DataColumn arrays are compared by
        /// ColumnName and all other arrays by ToString. The choice rests on the runtime type name,
        /// so only an array typed exactly as DataColumn[] takes the first branch. Example:
        /// PrimaryKey { ID } gives true for "ID" and false for "Name". The loop runs over all
        /// elements even after a match; the result is the same.
        /// </summary>
        public static bool ArrayContainsField(object[] array, string field)
        {
            bool boContains = false;

            string ArrayTypeName = array.GetType().Name;

            for (int i = 0; i <= array.Length - 1; i++)
            {
                if (ArrayTypeName == "DataColumn[]")
                {
                    if (((DataColumn)array[i]).ColumnName == field)
                    {
                        boContains = true;
                    }
                }
                else
                {
                    if (array[i].ToString() == field)
                    {
                        boContains = true;
                    }
                }

            }

            return boContains;
        }

        #endregion

        #region "Delete"

        /// <summary>
        /// Deletes nothing itself. It stores a DELETE for client addresses in SQLStatement and
        /// closes the form, leaving execution to the code that opened it. The address with ID
        /// '99999' is kept.
        /// </summary>
        private void btnDeleteAllClients_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Access stores true as -1 and the other databases as 1, so the flag literal has
                // to follow the database or no row would match.
                if (this.IsAccessDatabase)
                {
                    this.SQLStatement = "DELETE FROM tblAdress WHERE IsClient = -1 AND ID <> '99999'";
                }
                else
                {
                    this.SQLStatement = "DELETE FROM tblAdress WHERE IsClient = 1 AND ID <> '99999'";
                }
                this.Close();

            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExInform);
            }
        }

        /// <summary>
        /// Same pattern as the client button, for rows flagged IsSupplier; the '99999' address is
        /// kept here too.
        /// </summary>
        private void btnDeleteAllSuppliers_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.IsAccessDatabase)
                {
                    this.SQLStatement = "DELETE FROM tblAdress WHERE IsSupplier = -1 AND ID <> '99999'";
                }
                else
                {
                    this.SQLStatement = "DELETE FROM tblAdress WHERE IsSupplier = 1 AND ID <> '99999'";
                }
                this.Close();

            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExInform);
            }

        }

        /// <summary>
        /// Runs at once, unlike the client and supplier buttons. It deletes every address except ID
        /// '99999' in one statement with a 90-second timeout and no transaction. A database error,
        /// for instance from rows that still reference an address, is reported through
        /// mclsExHandler and no success message appears.
        /// </summary>
        private void btnDeleteAllAdress_Click(object sender, System.EventArgs e)
        {
            try
            {
                string strSql = "DELETE FROM tblAdress WHERE ID <> '99999'";
                ExecuteCommand(strSql, null, 90);
                DevExpress.XtraEditors.XtraMessageBox.Show("Änderungen wurden erfolgreich durchgeführt.");
            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExInform);
            }
        }

        /// <summary>
        /// Runs at once. The info text asks for assemblies to be deleted first through
        /// btnDeleteAllAssemblies.
        /// </summary>
        private void btnDeleteAllArticles_Click(object sender, System.EventArgs e)
        {
            try
            {
                string strSql = "DELETE FROM tblArticles";
                ExecuteCommand(strSql, null, 90);
                DevExpress.XtraEditors.XtraMessageBox.Show("Änderungen wurden erfolgreich durchgeführt.");
            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExInform);
            }

        }

        /// <summary>
        /// Empties tblArticles_Assemblies at once, with the same 90-second timeout.
        /// </summary>
        private void btnDeleteAllAssemblies_Click(object sender, System.EventArgs e)
        {
            try
            {
                string strSql = "DELETE FROM tblArticles_Assemblies";
                ExecuteCommand(strSql, null, 90);
                DevExpress.XtraEditors.XtraMessageBox.Show("Änderungen wurden erfolgreich durchgeführt.");
            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExInform);
            }
        }

        /// <summary>
        /// Empties tblAdress_Contacts at once. The info text asks for this before the addresses are
        /// deleted.
        /// </summary>
        private void btnDeleteAllContacts_Click(object sender, System.EventArgs e)
        {
            try
            {
                string strSql = "DELETE FROM tblAdress_Contacts";
                ExecuteCommand(strSql, null, 90);
                DevExpress.XtraEditors.XtraMessageBox.Show("Änderungen wurden erfolgreich durchgeführt.");
            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExInform);
            }
        }

        /// <summary>
        /// Removes every object row at once. The info text orders service reports and sub-objects
        /// to be deleted before this.
        /// </summary>
        private void btnDeleteAllObjects_Click(object sender, System.EventArgs e)
        {
            try
            {
                string strSql = "DELETE FROM tblObjects";
                ExecuteCommand(strSql, null, 90);
                DevExpress.XtraEditors.XtraMessageBox.Show("Änderungen wurden erfolgreich durchgeführt.");
            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExInform);
            }

        }

        /// <summary>
        /// Empties tblObjects_Details at once.
        /// </summary>
        private void btnDeleteAllObjectDetails_Click(object sender, System.EventArgs e)
        {
            try
            {
                string strSql = "DELETE FROM tblObjects_Details";
                ExecuteCommand(strSql, null, 90);
                DevExpress.XtraEditors.XtraMessageBox.Show("Änderungen wurden erfolgreich durchgeführt.");
            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExInform);
            }
        }

        /// <summary>
        /// Empties tblObjects_Details_History at once.
        /// </summary>
        private void btnDeleteAllObjectHistory_Click(object sender, System.EventArgs e)
        {
            try
            {
                string strSql = "DELETE FROM tblObjects_Details_History";
                ExecuteCommand(strSql, null, 90);
                DevExpress.XtraEditors.XtraMessageBox.Show("Änderungen wurden erfolgreich durchgeführt.");
            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExInform);
            }

        }

        /// <summary>
        /// Deletes the document headers. The info text names this as the last step, after set
        /// positions, positions and recipients.
        /// </summary>
        private void btnDeleteAllDocuments_Click(object sender, System.EventArgs e)
        {
            try
            {
                string strSql = "DELETE FROM tblDocs";
                ExecuteCommand(strSql, null, 90);
                DevExpress.XtraEditors.XtraMessageBox.Show("Änderungen wurden erfolgreich durchgeführt.");
            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExInform);
            }
        }

        /// <summary>
        /// Runs two statements separately, without a transaction. If the second one fails, the
        /// recipients deleted by the first stay deleted and the error is reported.
        /// </summary>
        private void btnDeleteAllRecipients_Click(object sender, System.EventArgs e)
        {
            try
            {
                string strSql = "DELETE FROM tblDocs_Recipients";
                ExecuteCommand(strSql, null, 90);
                strSql = "DELETE FROM tblDocs_Service";
                ExecuteCommand(strSql, null, 90);
                DevExpress.XtraEditors.XtraMessageBox.Show("Änderungen wurden erfolgreich durchgeführt.");
            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExInform);
            }
        }

        /// <summary>
        /// Empties tblDocs_Details at once.
        /// </summary>
        private void btnDeleteAllDetails_Click(object sender, System.EventArgs e)
        {
            try
            {
                string strSql = "DELETE FROM tblDocs_Details";
                ExecuteCommand(strSql, null, 90);
                DevExpress.XtraEditors.XtraMessageBox.Show("Änderungen wurden erfolgreich durchgeführt.");
            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExInform);
            }
        }

        /// <summary>
        /// Deferred like the client button: the statement goes to SQLStatement and the form closes.
        /// </summary>
        private void btnDeleteAllArticleGoups_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.SQLStatement = "DELETE FROM tblArticles_Groups";
                this.Close();
            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExInform);
            }
        }

        /// <summary>
        /// Deferred: stores the DELETE for article types and closes the form.
        /// </summary>
        private void btnDeleteAllArticleTypes_Click(object sender, System.EventArgs e)
        {
            try
            {

                this.SQLStatement = "DELETE FROM tblArticles_Types";
                this.Close();
            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExInform);
            }
        }

        /// <summary>
        /// Deferred: stores the DELETE for object groups and closes the form.
        /// </summary>
        private void btnDeleteObjectGroups_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.SQLStatement = "DELETE FROM tblObjects_Groups";
                this.Close();
            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExInform);
            }
        }

        #endregion

        #region "Update"

        /// <summary>
        /// Each new table choice rebinds both field combos, which also clears the chosen fields and
        /// their texts.
        /// </summary>
        private void cmbDataTables_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.SetupComboFields();
        }

        /// <summary>
        /// Builds a DELETE for the chosen table with up to two conditions joined by AND, hands it
        /// over through SQLStatement and closes. Nothing is executed here. With no field chosen the
        /// statement has no WHERE clause and covers the whole table.
        /// </summary>
        private void btnIndividualDelete_Click(object sender, System.EventArgs e)
        {
            try
            {

                string strSql = "";
                string SubSql = "";

                // These checks stop before any SQL is built. A table is required, and a chosen
                // field needs a value. A value typed without a field is allowed and ignored.
                if (this.cmbDataTables.SelectedText == "")
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Bitte zuerst eine Tabelle auswählen!", "DB Tools");
                    return;
                }
                if (!this.cmbDataField.SelectedText.Equals("") && this.txtValue.Text.Equals(""))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Bitte zuerst Bedingung zusammenstellen!", "DB Tools");
                    return;
                }
                if (!this.cmbDataField2.SelectedText.Equals("") && this.txtValue2.Text.Equals(""))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Bitte zuerst Bedingung 2 zusammenstellen!", "DB Tools");
                    return;
                }

                strSql += "DELETE FROM " + clsAppSettings.RemoveTranslation(this.cmbDataTables.SelectedText);
                // The first condition is keyed on SelectedValue (the untranslated column name),
                // while the checks above use the displayed SelectedText.
                if (!string.IsNullOrEmpty(DataHandler.CString(this.cmbDataField.SelectedValue)))
                {
                    SubSql = " WHERE " + DataHandler.CString(this.cmbDataField.SelectedValue);
                    // Example for "wie": field DescriptionLine1 with the value O'Neil gives "
                    // WHERE DescriptionLine1 LIKE '%O''Neil%'", with the quote doubled so the
                    // literal stays closed.
                    if (this.cmbCondition.SelectedItem.ToString() == "wie")
                    {
                        SubSql += " LIKE";
                        if (!this.txtValue.Text.Equals(""))
                        {
                            SubSql += " '%" + this.txtValue.Text.Replace("'", "''") + "%'";
                        }
                    }
                    else
                    {
                        SubSql += " " + cmbCondition.SelectedItem.ToString();
                        if (!this.txtValue.Text.Equals(""))
                        {
                            // The column type is looked up in the combo's own schema table. Select
                            // returns the rows with that ColumnName, and [0] takes the first one,
                            // which exists because the value came from that table.
                            DataRow foundRow = ((DataTable)this.cmbDataField.DataSource).Select("ColumnName='" + this.cmbDataField.SelectedValue + "'")[0];
                            // The type decides the literal. Numbers and booleans go in as typed
                            // (for example "= 42"), dates go through CSqlDate in the syntax of the
                            // current database, and everything else becomes a quoted string with
                            // doubled quotes. Boolean text is copied unchanged, so it has to be in
                            // the database's own form, such as -1 for true in Access.
                            switch (foundRow["ColumnType"].ToString())
                            {
                                case "System.Boolean":
                                case "System.Int32":
                                case "System.Int16":
                                case "System.Int64":
                                case "System.Single":
                                case "System.Double":
                                    SubSql += " " + this.txtValue.Text;
                                    break;
                                case "System.DateTime":
                                    SubSql += " " + DataHandler.CSqlDate(DataHandler.CDate(this.txtValue.Text), SDDBConnection.GetDatabaseFromConnection(this.mconDb));
                                    break;
                                default:
                                    SubSql += " '" + this.txtValue.Text.Replace("'", "''") + "'";
                                    break;
                            }
                        }
                    }
                }
                // The second condition chooses between WHERE and AND depending on whether the
                // first one added anything. Example: field 1 IdCompany = 3 and field 2 PosNr wie
                // 10 give " WHERE IdCompany = 3 AND PosNr LIKE '%10%'".
                if (!this.cmbDataField2.SelectedText.Equals(""))
                {
                    if (SubSql.Equals(""))
                    {
                        SubSql += " WHERE ";
                    }
                    else
                    {
                        SubSql += " AND ";
                    }
                    SubSql += DataHandler.CString(this.cmbDataField2.SelectedValue);
                    if (this.cmbCondition2.SelectedItem.ToString() == "wie")
                    {
                        SubSql += " LIKE";
                        if (!this.txtValue2.Text.Equals(""))
                        {
                            SubSql += " '%" + this.txtValue2.Text.Replace("'", "''") + "%'";
                        }
                    }
                    else
                    {
                        SubSql += " " + cmbCondition2.SelectedItem.ToString();
                        // The type lookup here runs without re-checking the value, because the
                        // checks at the top already require a value whenever a second field is
                        // chosen.
                        DataRow foundRow = ((DataTable)this.cmbDataField2.DataSource).Select("ColumnName='" + this.cmbDataField2.SelectedValue + "'")[0];
                        switch (foundRow["ColumnType"].ToString())
                        {
                            case "System.Boolean":
                            case "System.Int32":
                            case "System.Int16":
                            case "System.Int64":
                            case "System.Single":
                            case "System.Double":
                                SubSql += " " + this.txtValue2.Text;
                                break;
                            case "System.DateTime":
                                SubSql += " " + DataHandler.CSqlDate(DataHandler.CDate(this.txtValue2.Text), SDDBConnection.GetDatabaseFromConnection(this.mconDb));
                                break;
                            default:
                                SubSql += " '" + this.txtValue2.Text.Replace("'", "''") + "'";
                                break;
                        }
                    }
                }

                // Example result: "DELETE FROM tblDocs WHERE IdDocType = 5" is stored for the
                // caller, and Close ends the dialog.
                strSql += SubSql;
                this.SQLStatement = strSql;
                this.Close();

            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExInform);
            }
        }

        /// <summary>
        /// Resets the operator whenever the field changes and preselects "=" once a field is
        /// chosen, so btnIndividualDelete normally finds an operator in SelectedItem.
        /// </summary>
        private void cmbDataField_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                this.cmbCondition.Text = "";
                if (!cmbDataField.SelectedText.Equals(""))
                {
                    this.cmbCondition.SelectedText = "=";
                }

            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExInform);
            }

        }

        /// <summary>
        /// Shows the row count of the chosen table, then the records and the field tree.
        /// SelectedItem is null when nothing is selected, and then nothing happens.
        /// </summary>
        private void cmbTableInfo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (this.cmbTableInfo.SelectedItem != null)
                {
                    string strSql = "";
                    string Tablename = clsAppSettings.RemoveTranslation(this.cmbTableInfo.SelectedItem.ToString());

                    // The count runs with a 900-second timeout. DataHandler.CInt converts the
                    // scalar, whose type differs by provider (int on SQL Server, long on MySQL).
                    strSql = "Select Count(*) From " + Tablename;

                    int Count = 0;

                    IDbCommand cmd = this.mconDb.CreateCommand();
                    cmd.CommandText = strSql;
                    cmd.CommandTimeout = 900;
                    Count = DataHandler.CInt(cmd.ExecuteScalar());

                    // The sentence is assembled from dictionary entries, the untranslated table
                    // name and the count. The "Contains" entry is lower-cased so it fits
                    // mid-sentence.
                    string Info = clsAppSettings.Dictionary.GetString("Table") + " " + Tablename + " " + clsAppSettings.Dictionary.GetString("Contains").ToLower() + " " + Count.ToString();
                    // A count of exactly 1 takes the "Record" entry; 0, 2 and every other count
                    // take "Records".
                    if (Count == 1)
                    {
                        Info += " " + clsAppSettings.Dictionary.GetString("Record") + ".";
                    }
                    else
                    {
                        Info += " " + clsAppSettings.Dictionary.GetString("Records") + ".";
                    }
                    this.lblTableInformation.Text = Info;

                    // Both calls get the untranslated table name.
                    DisplayRecords(Tablename);
                    DisplayTableProperties(Tablename);

                }

            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExInform);
            }


        }

        /// <summary>
        /// Same as the first field combo: clears the second operator and preselects "=" when a
        /// field is chosen.
        /// </summary>
        private void cmbDataField2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                this.cmbCondition2.Text = "";
                if (!cmbDataField2.SelectedText.Equals(""))
                {
                    this.cmbCondition2.SelectedText = "=";
                }
            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExInform);
            }
        }

        /// <summary>
        /// Each new table choice rebinds the three update field combos and clears their texts.
        /// </summary>
        private void cmbUpdateTable_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.SetupComboUpdateFields();
        }

        /// <summary>
        /// Builds an UPDATE that sets one column of the chosen table to a typed literal, optionally
        /// limited by two AND-joined conditions, and hands it over through SQLStatement. Every
        /// column reference is prefixed with the untranslated table name, for example
        /// "tblArticles.Price".
        /// </summary>
        private void btnIndividualUpdate_Click(object sender, System.EventArgs e)
        {

            try
            {
                string strSql = "";
                string SubSql = "";

                // The checks mirror the delete tab: a table is required, and each chosen field
                // needs its value.
                if (this.cmbUpdateTable.SelectedText == "")
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Bitte zuerst eine Tabelle auswählen!", "DB Tools");
                    return;
                }
                if (!this.cmbUpdateDataField.SelectedText.Equals("") && this.txtUpdateDataFieldValue.Text.Equals(""))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Bitte zuerst Datenfeld und Wert eingeben!", "DB Tools");
                    return;
                }
                if (!this.cmbUpdateField1.SelectedText.Equals("") && this.txtUpdateCondition1.Text.Equals(""))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Bitte zuerst Bedingung zusammenstellen!", "DB Tools");
                    return;
                }
                if (!this.cmbUpdateField2.SelectedText.Equals("") && this.txtUpdateCondition2.Text.Equals(""))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Bitte zuerst Bedingung 2 zusammenstellen!", "DB Tools");
                    return;
                }

                strSql += "UPDATE " + clsAppSettings.RemoveTranslation(this.cmbUpdateTable.SelectedText);
                // SET puts the untranslated table name before the column taken from SelectedValue.
                strSql += " SET " + clsAppSettings.RemoveTranslation(this.cmbUpdateTable.SelectedText) + "." + DataHandler.CString(this.cmbUpdateDataField.SelectedValue);
                strSql += " = ";
                // Worked example: target field Price of type System.Double with the value 9.5
                // gives "UPDATE tblArticles SET tblArticles.Price =  9.5". A string column with
                // the value Box gives "=  'Box'". The double space comes from " = " followed by
                // the literal's leading space.
                DataRow foundRow = ((DataTable)this.cmbUpdateDataField.DataSource).Select("ColumnName='" + cmbUpdateDataField.SelectedValue + "'")[0];
                switch (foundRow["ColumnType"].ToString())
                {
                    case "System.Boolean":
                    case "System.Int32":
                    case "System.Int16":
                    case "System.Int64":
                    case "System.Single":
                    case "System.Double":
                        strSql += " " + this.txtUpdateDataFieldValue.Text;
                        break;
                    case "System.DateTime":
                        strSql += " " + DataHandler.CSqlDate(DataHandler.CDate(this.txtUpdateDataFieldValue.Text), SDDBConnection.GetDatabaseFromConnection(this.mconDb));
                        break;
                    default:
                        strSql += " '" + this.txtUpdateDataFieldValue.Text.Replace("'", "''") + "'";
                        break;
                }

                // The first condition is added only when a field is chosen. Its operator and
                // literal follow the same rules as on the delete tab.
                if (!cmbUpdateField1.SelectedText.Equals(""))
                {
                    SubSql = " WHERE " + clsAppSettings.RemoveTranslation(this.cmbUpdateTable.SelectedText) + "." + DataHandler.CString(this.cmbUpdateField1.SelectedValue);
                    if (cmbUpdateCondition1.SelectedItem.ToString() == "wie")
                    {
                        SubSql += " LIKE";
                        if (!this.txtUpdateCondition1.Text.Equals(""))
                        {
                            SubSql += " '%" + this.txtUpdateCondition1.Text.Replace("'", "''") + "%'";
                        }
                    }
                    else
                    {
                        SubSql += " " + this.cmbUpdateCondition1.SelectedItem.ToString();
                        if (!this.txtUpdateCondition1.Text.Equals(""))
                        {
                            // Each condition looks up its type in its own combo's DataSource,
                            // which is the same schema table for all three combos.
                            DataRow datarowUpCond01 = ((DataTable)this.cmbUpdateField1.DataSource).Select("ColumnName='" + this.cmbUpdateField1.SelectedValue + "'")[0];
                            switch (datarowUpCond01["ColumnType"].ToString())
                            {
                                case "System.Boolean":
                                case "System.Int32":
                                case "System.Int16":
                                case "System.Int64":
                                case "System.Single":
                                case "System.Double":
                                    SubSql += " " + this.txtUpdateCondition1.Text;
                                    break;
                                case "System.DateTime":
                                    SubSql += " " + DataHandler.CSqlDate(DataHandler.CDate(this.txtUpdateCondition1.Text), SDDBConnection.GetDatabaseFromConnection(this.mconDb));
                                    break;
                                default:
                                    SubSql += " '" + this.txtUpdateCondition1.Text.Replace("'", "''") + "'";
                                    break;
                            }
                        }
                    }
                }

                // WHERE or AND depends on whether the first condition added text. Example: no
                // first field and a second field IdVAT = 2 give " WHERE tblArticles.IdVAT = 2".
                if (!this.cmbUpdateField2.SelectedText.Equals(""))
                {
                    if (SubSql.Equals(""))
                    {
                        SubSql += " WHERE ";
                    }
                    else
                    {
                        SubSql += " AND ";
                    }
                    SubSql += clsAppSettings.RemoveTranslation(this.cmbUpdateTable.SelectedText) + "." + DataHandler.CString(this.cmbUpdateField2.SelectedValue);
                    if (cmbUpdateCondition2.SelectedItem.ToString() == "wie")
                    {
                        SubSql += " LIKE";
                        if (!this.txtUpdateCondition2.Text.Equals(""))
                        {
                            SubSql += " '%" + this.txtUpdateCondition2.Text.Replace("'", "''") + "%'";
                        }

                    }
                    else
                    {
                        SubSql += " " + this.cmbUpdateCondition2.SelectedItem.ToString();
                        if (!this.txtUpdateCondition2.Text.Equals(""))
                        {
                            DataRow datarowUpCond02 = ((DataTable)this.cmbUpdateField2.DataSource).Select("ColumnName='" + this.cmbUpdateField2.SelectedValue + "'")[0];
                            switch (datarowUpCond02["ColumnType"].ToString())
                            {
                                case "System.Boolean":
                                case "System.Int32":
                                case "System.Int16":
                                case "System.Int64":
                                case "System.Single":
                                case "System.Double":
                                    SubSql += " " + this.txtUpdateCondition2.Text;
                                    break;
                                case "System.DateTime":
                                    SubSql += " " + DataHandler.CSqlDate(DataHandler.CDate(this.txtUpdateCondition2.Text), SDDBConnection.GetDatabaseFromConnection(this.mconDb));
                                    break;
                                default:
                                    SubSql += " '" + this.txtUpdateCondition2.Text.Replace("'", "''") + "'";
                                    break;
                            }
                        }
                    }
                }

                // Without any condition the UPDATE covers every row of the table.
                strSql += SubSql;
                this.SQLStatement = strSql;
                this.Close();

            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExInform);
            }

        }

        /// <summary>
        /// Copies each article's IdVAT onto the document positions that reference it, in the
        /// join-update syntax each database accepts. Access and MySQL put the join before SET; the
        /// other databases use the UPDATE ... FROM form. The statement is only stored, and the form
        /// closes.
        /// </summary>
        private void btnUpdateDocsPosVAT_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.IsAccessDatabase)
                {
                    this.SQLStatement = "UPDATE tblArticles INNER JOIN tblDocs_Details ON tblArticles.ID = tblDocs_Details.IdArticle SET tblDocs_Details.IdVAT = tblArticles.IdVAT";
                }
                else if (SDDBConnection.GetDatabaseFromConnection(this.mconDb) == DataHandler.SupportedDatabases.MySql)
                {
                    this.SQLStatement = "UPDATE tblDocs_Details INNER JOIN tblArticles ON tblDocs_Details.IdArticle = tblArticles.ID SET tblDocs_Details.IdVAT = tblArticles.IdVAT";
                }
                else
                {
                    this.SQLStatement = "UPDATE tblDocs_Details SET tblDocs_Details.IdVAT = tblArticles.IdVAT FROM tblDocs_Details INNER JOIN tblArticles ON tblDocs_Details.IdArticle = tblArticles.ID";
                }
                this.Close();

            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExInform);
            }

        }

        /// <summary>
        /// Marks working-time rows dated before now as completely processed. The statement is
        /// stored and the form closes.
        /// </summary>
        private void btnUpdateWorkingTimes_Click(object sender, System.EventArgs e)
        {
            try
            {
                // date() and CURRENT_TIMESTAMP both give the current date and time, so only rows before it
                // are marked. Access uses -1 for true.
                if (this.IsAccessDatabase)
                {
                    this.SQLStatement = "UPDATE tblEmployees_WorkingTimes SET tblEmployees_WorkingTimes.IsCompletelyProcessed = -1 WHERE tblEmployees_WorkingTimes.Workday < date()";
                }
                else
                {
                    this.SQLStatement = "UPDATE tblEmployees_WorkingTimes SET tblEmployees_WorkingTimes.IsCompletelyProcessed = 1 WHERE tblEmployees_WorkingTimes.Workday < CURRENT_TIMESTAMP";
                }
                this.Close();

            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExInform);
            }

        }

        /// <summary>
        /// Clears IsPlanned on past working-time rows. 0 means false in Access as well as
        /// elsewhere, so only the date function differs between the branches.
        /// </summary>
        private void btnUpdateWorkingTimesPlanned_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.IsAccessDatabase)
                {
                    this.SQLStatement = "UPDATE tblEmployees_WorkingTimes SET tblEmployees_WorkingTimes.IsPlanned = 0 WHERE tblEmployees_WorkingTimes.Workday < date()";
                }
                else
                {
                    this.SQLStatement = "UPDATE tblEmployees_WorkingTimes SET tblEmployees_WorkingTimes.IsPlanned = 0 WHERE tblEmployees_WorkingTimes.Workday < CURRENT_TIMESTAMP";
                }
                this.Close();

            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExInform);
            }

        }

        /// <summary>
        /// Same as the working-time version, for instrument movements whose booking ended before
        /// now.
        /// </summary>
        private void btnUpdateInstrumentsPlanned_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.IsAccessDatabase)
                {
                    this.SQLStatement = "UPDATE tblInstruments_Movements SET tblInstruments_Movements.IsPlanned = 0 WHERE tblInstruments_Movements.DateOfBookingEnd < date()";
                }
                else
                {
                    this.SQLStatement = "UPDATE tblInstruments_Movements SET tblInstruments_Movements.IsPlanned = 0 WHERE tblInstruments_Movements.DateOfBookingEnd < CURRENT_TIMESTAMP";
                }
                this.Close();

            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExInform);
            }

        }

        /// <summary>
        /// Builds a SELECT that compares, per article, the stored stock total in tblArticles_Stock
        /// with the total computed from tblArticles_Movements. Movements are split by IdDocType:
        /// above 50 counts as inbound, 1 to 49 as outbound, and 0 as correction. IdDocType 50 and
        /// negative values fall into none of these. An article ID restricts the result through
        /// HAVING; an empty string returns all articles.
        /// </summary>
        private string GetArticleStockAnlysisString(string sIdArticle)
        {
            DataHandler.SupportedDatabases SqlType = SDDBConnection.GetDatabaseFromConnection(mconDb);

            string sSql = "Select S.IdArticle, (Select DescriptionLine1 From tblArticles AS A Where A.ID = S.IdArticle) AS Bezeichnung, ";
            // Only the stockable-flag expression depends on the dialect. Access gets nested IIF,
            // SQL Server and the MySqlConnector type use IsNull, and MySQL, ODBC and OLE DB use
            // IfNull. A database type outside these cases gets no flag column.
            switch (SqlType)
            {
                case DataHandler.SupportedDatabases.Access:
                    // A missing article or a null MustHaveStock counts as 0 and yields 'Nein'; any
                    // other value yields 'Ja'.
                    sSql += "IIF(IIF((Select MustHaveStock From tblArticles AS A Where A.ID = S.IdArticle) IS NULL, 0, (Select MustHaveStock From tblArticles AS A Where A.ID = S.IdArticle )) = 0 , 'Nein', 'Ja' ) AS Lagerfaehig, ";
                    break;
                case DataHandler.SupportedDatabases.MicrosoftSql:
                case DataHandler.SupportedDatabases.MySqlConnector:
                    sSql += "Case When IsNull((Select MustHaveStock From tblArticles AS A Where A.ID = S.IdArticle), 0) = 0 Then 'Nein' ELSE 'Ja' END AS Lagerfaehig, ";
                    break;
                case DataHandler.SupportedDatabases.MySql:
                case DataHandler.SupportedDatabases.Odbc:
                case DataHandler.SupportedDatabases.OleDB:
                    sSql += "Case When IfNull((Select MustHaveStock From tblArticles AS A Where A.ID = S.IdArticle), 0) = 0 Then 'Nein' ELSE 'Ja' END AS Lagerfaehig, ";
                    break;
            }

            sSql += "Round(SUM(S.Stock), 2) AS Lagerstand, ";
            // IsNullCondition wraps each subquery sum, so an article without movements of that
            // kind contributes 0 instead of null.
            sSql += "Round(" + DataHandler.IsNullCondition("(Select SUM(Quantity) From tblArticles_Movements AS M Where M.IdArticle = S.IdArticle AND M.IdDocType > 50)", "0", SqlType) + ", 2) AS Zugang, ";
            sSql += "Round(" + DataHandler.IsNullCondition("(Select SUM(Quantity) From tblArticles_Movements AS M Where M.IdArticle = S.IdArticle AND M.IdDocType < 50 AND M.IdDocType > 0)", "0", SqlType) + ", 2) AS Abgang, ";
            sSql += "Round(" + DataHandler.IsNullCondition("(Select SUM(Quantity) From tblArticles_Movements AS M Where M.IdArticle = S.IdArticle AND M.IdDocType = 0)", "0", SqlType) + ", 2) AS Lagerkorrektur, ";

            // Computed stock = inbound - outbound + corrections. Example: inbound 12, outbound 5
            // and corrections 2 give 9.
            sSql += "Round(" +
                DataHandler.IsNullCondition("(Select SUM(Quantity) From tblArticles_Movements AS M Where M.IdArticle = S.IdArticle AND M.IdDocType > 50)", "0", SqlType) + " - " +
                DataHandler.IsNullCondition("(Select SUM(Quantity) From tblArticles_Movements AS M Where M.IdArticle = S.IdArticle AND M.IdDocType < 50 AND M.IdDocType > 0)", "0", SqlType) + " + " +
                DataHandler.IsNullCondition("(Select SUM(Quantity) From tblArticles_Movements AS M Where M.IdArticle = S.IdArticle AND M.IdDocType = 0)", "0", SqlType) +
                ", 2) AS berechneter_Lagerstand, ";

            // Deviation = stored stock sum - computed stock, rounded to two places. Continuing the
            // example with stock rows summing to 10: 10 - 9 = 1. A result of 0 means the two
            // totals agree.
            sSql += "Round(SUM(S.Stock) - (" +
                DataHandler.IsNullCondition("(Select SUM(Quantity) From tblArticles_Movements AS M Where M.IdArticle = S.IdArticle AND M.IdDocType > 50)", "0", SqlType) + " - " +
                DataHandler.IsNullCondition("(Select SUM(Quantity) From tblArticles_Movements AS M Where M.IdArticle = S.IdArticle AND M.IdDocType < 50 AND M.IdDocType > 0)", "0", SqlType) + " + " +
                DataHandler.IsNullCondition("(Select SUM(Quantity) From tblArticles_Movements AS M Where M.IdArticle = S.IdArticle AND M.IdDocType = 0)", "0", SqlType) +
                "), 2) AS Abweichung ";
            // Only articles with at least one row in tblArticles_Stock appear, because the query
            // starts from that table.
            sSql += " From tblArticles_Stock AS S Group By IdArticle";
            if (!string.IsNullOrEmpty(sIdArticle))
            {
                // The ID is placed between single quotes exactly as given.
                sSql += " Having IdArticle = '" + sIdArticle + "'";
            }

            return sSql;

        }

        /// <summary>
        /// Stores the report query for all articles and closes the form.
        /// </summary>
        private void btnStockAnalysis_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.SQLStatement = this.GetArticleStockAnlysisString("");
                this.Close();
            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExInform);
            }
        }

        /// <summary>
        /// Like btnUpdateWorkingTimes, for instrument movements: marks past bookings as completely
        /// processed.
        /// </summary>
        private void btnUpdateInstrumentCompletelyProcessed_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.IsAccessDatabase)
                {
                    this.SQLStatement = "UPDATE tblInstruments_Movements SET tblInstruments_Movements.IsCompletelyProcessed = -1 WHERE tblInstruments_Movements.DateOfBookingEnd < date()";
                }
                else
                {
                    this.SQLStatement = "UPDATE tblInstruments_Movements SET tblInstruments_Movements.IsCompletelyProcessed = 1 WHERE tblInstruments_Movements.DateOfBookingEnd < CURRENT_TIMESTAMP";
                }
                this.Close();

            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExInform);
            }
        }

        #endregion

        #region "Import"

        /// <summary>
        /// Lets the user pick one .txt or .csv file and puts its path into txtFileImport. Cancel
        /// leaves the previous path unchanged.
        /// </summary>
        private void btnImportFile_Click(object sender, System.EventArgs e)
        {

            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.CheckFileExists = true;
                ofd.Filter = "Textdatei (*.txt)|*.txt|CSV Datendatei (*.csv)|*.csv";
                ofd.Multiselect = false;
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    string sFile = ofd.FileName;
                    if (!sFile.Equals(""))
                    {
                        this.txtFileImport.Text = sFile;
                    }
                }
                ofd.Dispose();

            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExInform);
            }
        }

        /// <summary>
        /// Runs the import on the UI thread. The progress bars repaint only through the
        /// Application.DoEvents calls inside.
        /// </summary>
        private void btnStartImport_Click(object sender, System.EventArgs e)
        {
            StartImport();
        }

        /// <summary>
        /// Parses a semicolon-separated file into a DataTable of strings: the first line gives the
        /// column names and each later line gives one row. Values beyond the header's column count
        /// are dropped, and missing ones stay DBNull. On any error, for example duplicate header
        /// names or an unreadable file, the error is reported and null is returned.
        /// </summary>
        public DataTable GetDataSourceFromFile(string fileName)
        {

            try
            {
                DataTable dtblResult = new DataTable("");
                string[] arrClms = null;

                this.lblImportDescription.Text = "";
                // Encoding.Default is the platform's default encoding (the ANSI code page on .NET
                // Framework), so the file is decoded with it.
                string[] arrRows = File.ReadAllLines(fileName, Encoding.Default);

                if (arrRows.Length > 0)
                {
                    // The header line is split on ';' with no quote handling, so a semicolon
                    // inside a value shifts every later value one column to the right.
                    arrClms = arrRows[0].Split(';');
                    foreach (string sClmName in arrClms)
                    {
                        dtblResult.Columns.Add(sClmName);
                    }
                }

                this.progressBarControlPartImport.Properties.Minimum = 0;
                // Maximum counts the header line too, while the loop's last value is Length - 1.
                this.progressBarControlPartImport.Properties.Maximum = arrRows.Length;

                for (int i = 1; i < arrRows.Length; i++)
                {
                    DataRow drNew = dtblResult.NewRow();
                    string[] arrColValues = arrRows[i].Split(';');
                    // Example: header "ID;Name" and the line "7;Box;extra" give ID = "7" and Name
                    // = "Box", and "extra" is dropped. The line "8" gives ID = "8" with Name left
                    // DBNull. An empty line gives one empty string in the first column.
                    for (int j = 0; j < arrColValues.Length && j < arrClms.Length; j++)
                    {
                        drNew[j] = arrColValues[j];
                    }
                    dtblResult.Rows.Add(drNew);

                    this.progressBarControlPartImport.EditValue = i;
                    this.lblImportDescription.Text = @"Zeile " + i + @" von " + arrRows.Length + @" verarbeitet ...";
                    // DoEvents lets the label and the bar repaint during the loop, and it also
                    // lets other clicks on the form run in between.
                    Application.DoEvents();

                }

                this.progressBarControlPartImport.EditValue = 0;
                this.lblImportDescription.Text = "";

                return dtblResult;

            }
            catch (Exception ex)
            {
                this.mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExInform);
                return null;
            }
        }

        /// <summary>
        /// Imports the selected file into the table chosen in cmbUpdateTableImport in one
        /// transaction, using TableHandlerDb to add and write each row. The outer bar has three
        /// steps (schema read, file parsed, rows written), and the inner bar follows the rows. Any
        /// exception rolls back every row written so far.
        /// </summary>
        private void StartImport()
        {
            IDbTransaction translocal = null;

            try
            {
                string sFullQualifiedFileName = this.txtFileImport.Text;

                // The outer bar runs from 0 to 3: 1 after the schema check, 2 after the file is
                // parsed, 3 after the last row.
                this.progressBarControlImport.Properties.Maximum = 3;
                this.progressBarControlImport.Properties.Minimum = 0;
                this.progressBarControlImport.EditValue = 0;

                // The empty-path check comes before BeginTransaction, so this return has nothing
                // to roll back.
                if (sFullQualifiedFileName.Equals(""))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Bitte zuerst Datei auswählen.", "Fehler beim Import");
                    return;
                }

                translocal = this.mconDb.BeginTransaction();
                TableHandlerDb tblHandler = new TableHandlerDb(this.mconDb, translocal);
                // Init receives the untranslated table name. A null DataSchema afterwards means
                // the table could not be read, and the transaction is rolled back before
                // returning.
                tblHandler.Init(this.clsAppSettings.RemoveTranslation(this.cmbUpdateTableImport.SelectedText));
                if (tblHandler.DataSchema == null)
                {
                    translocal.Rollback();
                    DevExpress.XtraEditors.XtraMessageBox.Show("Schema konnte nicht ermittelt werden.", "Fehler beim Import");
                    return;
                }

                // The wait cursor is set only after the early returns; both the success path and
                // the catch reset it to Arrow.
                Cursor.Current = Cursors.WaitCursor;

                this.progressBarControlImport.EditValue = 1;
                Application.DoEvents();

                // The file is parsed while the transaction is already open. A null result means
                // GetDataSourceFromFile has already reported the error, so only the rollback is
                // left.
                DataTable dtblImportData = this.GetDataSourceFromFile(sFullQualifiedFileName);
                if (dtblImportData == null)
                {
                    translocal.Rollback();
                    return;
                }

                this.progressBarControlImport.EditValue = 2;
                // The inner bar is reset to count imported rows instead of file lines.
                this.progressBarControlPartImport.Properties.Maximum = dtblImportData.Rows.Count;
                this.progressBarControlPartImport.EditValue = 0;
                for (int i = 0; i < dtblImportData.Rows.Count; i++)
                {
                    // For each file row, Add starts a new record and FieldValSet assigns the
                    // values by the file's header names, so the headers name the target columns.
                    // Update then writes the record inside translocal.
                    tblHandler.Add();
                    for (int j = 0; j < dtblImportData.Columns.Count; j++)
                    {
                        tblHandler.FieldValSet(dtblImportData.Columns[j].ColumnName, dtblImportData.Rows[i][j]);
                    }
                    tblHandler.Update();

                    // The label uses the zero-based i, so after the first of 3 rows it reads
                    // "Zeile 0 von 3".
                    this.progressBarControlPartImport.EditValue = i;
                    this.lblImportDescription.Text = @"Zeile " + i + @" von " + this.progressBarControlPartImport.Properties.Maximum + @" importiert ...";
                    Application.DoEvents();

                }

                // Sets the bar to its end, since the loop last wrote Rows.Count - 1.
                this.progressBarControlPartImport.EditValue = this.progressBarControlPartImport.Properties.Maximum;

                this.progressBarControlImport.EditValue = 3;
                // Commit happens only after every row has been written; the cursor and label are
                // reset after it.
                translocal.Commit();
                Cursor.Current = Cursors.Arrow;
                this.lblImportDescription.Text = "";
                DevExpress.XtraEditors.XtraMessageBox.Show("Import wurde erfolgreich durchgeführt.");

            }
            catch (Exception ex)
            {
                this.mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExInform);
                // Rollback runs only when the transaction was started, that is when the error came
                // after the empty-path check.
                if (!(translocal == null))
                {
                    translocal.Rollback();
                }
                Cursor.Current = Cursors.Arrow;
            }

        }

        /// <summary>
        /// Marks appointments that began before now as processed. The statement is stored and the
        /// form closes.
        /// </summary>
        private void btnProcessAppointments_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.IsAccessDatabase)
                {
                    this.SQLStatement = "UPDATE tblAppointments SET tblAppointments.IsProcessed = -1 WHERE tblAppointments.Begins < date()";
                }
                else
                {
                    this.SQLStatement = "UPDATE tblAppointments SET tblAppointments.IsProcessed = 1 WHERE tblAppointments.Begins < CURRENT_TIMESTAMP";
                }
                this.Close();

            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExInform);
            }
        }

        #endregion

        #region "Others"

        /// <summary>
        /// After confirmation, sets the session language and date format to German and DMY, and
        /// makes German the default language of the login behind this connection, all in one
        /// transaction.
        /// </summary>
        private void btnSQLGerman_Click(object sender, System.EventArgs e)
        {
            IDbTransaction translocal = null;

            try
            {

                if (DevExpress.XtraEditors.XtraMessageBox.Show("Wollen Sie den aktuellen SQL Server auf DEUTSCH abändern?", "ZenlaVik DB Tool", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {

                    string strSql = "";

                    // All three statements share one transaction and are committed together.
                    translocal = mconDb.BeginTransaction();

                    // SET LANGUAGE and SET DATEFORMAT affect only the current session; the ALTER
                    // LOGIN below sets the default for new sessions of that login.
                    strSql = "SET LANGUAGE GERMAN";
                    ExecuteCommand(strSql, translocal);

                    strSql = "SET DATEFORMAT DMY";
                    ExecuteCommand(strSql, translocal);

                    // The login name from GetUserName is inserted without brackets, so it has to
                    // be a plain identifier.
                    strSql = "ALTER LOGIN " + SDDBConnection.GetUserName(this.mconDb) + " WITH DEFAULT_LANGUAGE = German";
                    ExecuteCommand(strSql, translocal);

                    translocal.Commit();

                    DevExpress.XtraEditors.XtraMessageBox.Show("Änderungen wurden erfolgreich durchgeführt.");

                }

            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExInform);
                if (translocal != null)
                {
                    translocal.Rollback();
                }
            }
        }

        /// <summary>
        /// After confirmation, runs database maintenance. On SQL Server it runs a T-SQL batch that
        /// reorganizes or rebuilds fragmented indexes, followed by sp_updatestats. On other
        /// databases it runs "Optimize Table" for each table. Load shows this button only for SQL
        /// Server and MySQL.
        /// </summary>
        private void btnSqlDBPerformance_Click(object sender, System.EventArgs e)
        {
            IDbTransaction translocal = null;

            try
            {

                if (DevExpress.XtraEditors.XtraMessageBox.Show("Wollen Sie die Datenbankpflege jetzt durchführen?", "ZenlaVik DB Tool", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {

                    string strSql = "";

                    if (SDDBConnection.GetDatabaseFromConnection(mconDb) == DataHandler.SupportedDatabases.MicrosoftSql)
                    {

                        // The wait form is opened before BeginTransaction and closed after Commit.
                        WaitForm.ShowWaitForm(this.LookAndFeel.ActiveSkinName, "Datenbankpflege", "Reorganisation...");

                        translocal = mconDb.BeginTransaction();

                        // The batch works in steps. It collects indexes with more than 10 percent
                        // fragmentation into a table named WORK and walks them with a cursor. It
                        // picks REORGANIZE below 30 percent and REBUILD from 30 percent, and adds
                        // a PARTITION clause when the index has more than one partition. WORK is
                        // dropped at the end.
                        strSql = "SET NOCOUNT ON;" + Environment.NewLine +
                                 "DECLARE @objectid INT;" + Environment.NewLine +
                                 "DECLARE @indexid INT;" + Environment.NewLine +
                                 "DECLARE @partitioncount BIGINT;" + Environment.NewLine +
                                 "DECLARE @schemaname nvarchar(258);" + Environment.NewLine +
                                 "DECLARE @objectname nvarchar(258);" + Environment.NewLine +
                                 "DECLARE @indexname nvarchar(258);" + Environment.NewLine +
                                 "DECLARE @partitionnum BIGINT;" + Environment.NewLine +
                                 "DECLARE @partitions BIGINT;" + Environment.NewLine +
                                 "DECLARE @frag FLOAT;" + Environment.NewLine +
                                 "DECLARE @command VARCHAR(8000);" + Environment.NewLine +
                                 "DECLARE @dbIndex int;" + Environment.NewLine;
                        // DB_ID() limits the stats function to the current database, and index_id
                        // > 0 skips heaps, which have no index to alter. Any existing WORK table
                        // is dropped first.
                        strSql += "SET @dbIndex = (SELECT DB_ID())" + Environment.NewLine +
                                 "IF EXISTS (SELECT name FROM sys.objects WHERE name = 'work') DROP TABLE WORK;" +
                                 "SELECT object_id AS objectid, index_id AS indexid, partition_number AS partitionnum, avg_fragmentation_in_percent AS frag INTO WORK " +
                                 "FROM sys.dm_db_index_physical_stats (@dbIndex, NULL, NULL , NULL, 'LIMITED') " +
                                 "WHERE avg_fragmentation_in_percent > 10.0 AND index_id > 0;" + Environment.NewLine +
                                 "DECLARE partitions CURSOR FOR SELECT * FROM WORK;" + Environment.NewLine +
                                 "OPEN partitions;" + Environment.NewLine +
                                 "FETCH NEXT FROM partitions INTO @objectid, @indexid, @partitionnum, @frag;";
                        strSql += "WHILE @@FETCH_STATUS = 0" + Environment.NewLine +
                                 "BEGIN;" + Environment.NewLine +
                                 "SELECT @objectname = QUOTENAME(o.name), @schemaname = QUOTENAME(s.name) " +
                                 "FROM sys.objects AS o JOIN sys.schemas AS s ON s.schema_id = o.schema_id " +
                                 "WHERE o.object_id = @objectid;" + Environment.NewLine +
                                 "SELECT @indexname = QUOTENAME(name) FROM sys.indexes WHERE  object_id = @objectid AND index_id = @indexid;" + Environment.NewLine +
                                 "SELECT @partitioncount = COUNT (*) FROM sys.partitions WHERE object_id = @objectid AND index_id = @indexid;";
                        // Example: an index at 25 percent gets ALTER INDEX ... REORGANIZE, one at
                        // 45 percent gets REBUILD, and one at 8 percent never entered WORK.
                        strSql += "IF @frag < 30.0 BEGIN; SELECT @command = 'ALTER INDEX ' + @indexname + ' ON ' + @schemaname + '.' + @objectname + ' REORGANIZE';" +
                                  "IF @partitioncount > 1 SELECT @command = @command + ' PARTITION=' + CONVERT (CHAR, @partitionnum); EXEC (@command); END;" + Environment.NewLine +
                                  "IF @frag >= 30.0 BEGIN; SELECT @command = 'ALTER INDEX ' + @indexname +' ON ' + @schemaname + '.' + @objectname + ' REBUILD'; " +
                                  "IF @partitioncount > 1 SELECT @command = @command + ' PARTITION=' + CONVERT (CHAR, @partitionnum);EXEC (@command); END;" + Environment.NewLine;
                        strSql += "FETCH NEXT FROM partitions INTO @objectid, @indexid, @partitionnum, @frag; END; CLOSE partitions; " + 
                                  "DEALLOCATE partitions;" + Environment.NewLine +
                                  "IF EXISTS (SELECT name FROM sys.objects WHERE name = 'work') DROP TABLE WORK;";

                        // The index batch and sp_updatestats each get 600 seconds, both inside
                        // translocal.
                        ExecuteCommand(strSql, translocal, 600);

                        strSql = "exec sp_updatestats";
                        ExecuteCommand(strSql, translocal, 600);

                        translocal.Commit();

                        WaitForm.CloseForm();

                    }
                    else
                    {

                        // This branch has no transaction. translocal stays null, so each Optimize
                        // Table runs on its own, and tables already processed stay optimized if a
                        // later one fails.
                        DataTable dtblAll = this.AllDataTables();
                        int iAll = dtblAll.Rows.Count;
                        string sTablename = "";

                        // The progress form steps once per table, and the status text names the
                        // table about to be optimized.
                        ZallaFen.ProgressForm progressForm = new ZallaFen.ProgressForm("Optimiere Datenbank ...", "Alle Tabellen");
                        progressForm.MaxProgress = iAll;
                        progressForm.StatusTextFontHeight = 9;
                        progressForm.Show();
                        Application.DoEvents();
                        // Tables are processed in the name order from AllDataTables, so only
                        // tbl-prefixed base tables are optimized.
                        for (int i = 0; i < iAll; i++)
                        {
                            sTablename = dtblAll.Rows[i]["Tablename"].ToString();
                            strSql = "Optimize Table " + sTablename;
                            progressForm.DoStep();
                            progressForm.StatusText = "Tabelle " + sTablename;
                            ExecuteCommand(strSql, translocal, 600);
                        }
                        // One extra DoStep after the loop brings the step count to iAll + 1.
                        progressForm.DoStep();
                        if (progressForm != null)
                        {
                            progressForm.Close();
                            progressForm.Dispose();
                            progressForm = null;
                        }

                    }

                    DevExpress.XtraEditors.XtraMessageBox.Show("Datenbankpflege wurde erfolgreich durchgeführt.");

                }

            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExInform);
                if (translocal != null)
                {
                    translocal.Rollback();
                }
            }

        }

        /// <summary>
        /// Sets up a deletion log for document positions on SQL Server or MySQL. It creates
        /// tblDocs_Details_Log when missing and replaces the AFTER DELETE trigger on
        /// tblDocs_Details that copies each deleted row into it. It then records the table name
        /// under DocsDetailsLogTable in the ini file. Running it again refreshes the trigger and
        /// keeps the existing log table.
        /// </summary>
        private void btnProtocoll_Click(object sender, System.EventArgs e)
        {
            IDbTransaction translocal = null;

            try
            {

                if (this.IsAccessDatabase)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Das Protokoll kann nur für MSSQL und MySQL Datenbanken aktiviert werden!");
                    return;
                }

                // A non-empty ini value means the log was set up before. The user may stop here or
                // continue to bring the trigger up to date.
                if (!string.IsNullOrEmpty(Convert.ToString(this.mclsIniFileHandler.GetValue("DocsDetailsLogTable", ""))))
                {
                    if (DevExpress.XtraEditors.XtraMessageBox.Show("Das Protokoll wurde bereits aktiviert!" + Environment.NewLine + 
                        "Wollen Sie das Protokoll auf die aktuelle Version bringen ?", 
                        "Sicherheitsfrage", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        return;
                    }
                }

                // Stops while the process named here is running, since the ini file is written at
                // the end.
                if (RoutinesWin32.ProcessExist("ZenlaVik.exe"))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Bitte beenden Sie die aktive ZenlaVik Instanz, damit der Eintrag in der ini vorgenommen werden kann !");
                    return;
                }

                string strSql = "";

                // Existence is checked before the transaction begins, and it only decides whether
                // the table is created; the trigger is always dropped and recreated.
                bool boTableExists = this.AllDataTables().Select("Tablename='tblDocs_Details_Log'").Length != 0;

                translocal = mconDb.BeginTransaction();

                if (SDDBConnection.GetDatabaseFromConnection(mconDb) == DataHandler.SupportedDatabases.MySql)
                {
                    if (!boTableExists)
                    {
                        // The table mirrors the position columns plus EditKind, EditDate and
                        // EditUser. IdAuto is created as a plain INT, and the next statement turns
                        // it into AUTO_INCREMENT.
                        strSql = "CREATE TABLE `tblDocs_Details_Log` (`IdAuto` INT NOT NULL,`IdCompany` SMALLINT(6) NOT NULL,`IdDocType` INT(11) NOT NULL DEFAULT '0',`IdDoc` INT(11) NOT NULL,`Line` SMALLINT(6) NOT NULL,`PosType` VARCHAR(1) NULL DEFAULT NULL,`PosNr` VARCHAR(18) NULL DEFAULT NULL,`IdArticle` VARCHAR(15) NULL DEFAULT NULL, `DescriptionLine1` VARCHAR(250) NULL DEFAULT NULL,`DescriptionLine2` VARCHAR(255) NULL DEFAULT NULL, `DescriptionDetails` TEXT NULL DEFAULT NULL, `Quantity` DOUBLE NULL DEFAULT '0',`Measure` VARCHAR(5) NULL DEFAULT NULL, `PiecePrice` DECIMAL(19,4) NULL DEFAULT '0.0000', `PlusMinusPercent` DOUBLE NULL DEFAULT '0',`PriceUnit` INT(11) NULL DEFAULT '1', `QuantityDelivered` DOUBLE NULL DEFAULT '0', `SourceIdDocType` INT(11) NULL DEFAULT '0',`SourceIdDoc` INT(11) NULL DEFAULT '0', `IdVAT` SMALLINT(6) NULL DEFAULT '0', `IdStockRoom` INT(11) NULL DEFAULT '0',`Indent` SMALLINT(6) NULL DEFAULT '0',`DrawingIndex` VARCHAR(30) NULL DEFAULT NULL,`Pieces` DOUBLE NULL DEFAULT NULL,`SalesPriceArticle` DECIMAL(10,4) NULL DEFAULT NULL,`SalaryPerHour` DECIMAL(10,4) NULL DEFAULT NULL,`Minutes` DOUBLE NULL DEFAULT NULL,`SalesPriceSalary` DECIMAL(10,4) NULL DEFAULT NULL,`PurchasePriceMisc` DECIMAL(10,4) NULL DEFAULT NULL,`PurchaseRebatMisc` DOUBLE NULL DEFAULT '0',`SalesPriceMisc` DECIMAL(10,4) NULL DEFAULT NULL,`TotalQuantity` DOUBLE NULL DEFAULT NULL, `IdMaterial` SMALLINT(6) NULL DEFAULT '0',`MaterialWeightKg` DOUBLE NULL DEFAULT '0',`SurfaceQm` DOUBLE NULL DEFAULT '0',`SourceIdCompany` INT(11) NULL DEFAULT '0',`IdSurcharge` INT(11) NULL DEFAULT '0', `Surcharge` DECIMAL(19,4) NULL DEFAULT '0.0000', `IdEmployee` INT(11) NULL DEFAULT '0',`SurchargePercent` DOUBLE NULL DEFAULT '0', `CalcNetPlusSurcharge` SMALLINT(6) NULL DEFAULT NULL,`IdAccount` VARCHAR(15) NULL DEFAULT NULL,`Workday` DATETIME NULL DEFAULT NULL, `IdWageType` INT(11) NULL DEFAULT '0', `AdditionalCosts` DECIMAL(19,4) NULL DEFAULT '0.0000',`LengthMM` INT(11) NULL DEFAULT '0', `WidthMM` INT(11) NULL DEFAULT '0', `HeightMM` INT(11) NULL DEFAULT '0',`IdKindOfBusiness` INT(11) NULL DEFAULT '0', `IdStatisticImport` INT(11) NULL DEFAULT '0', `IdStatisticExport` INT(11) NULL DEFAULT '0',`IdKindOfTransport` INT(11) NULL DEFAULT '0', `AssemblyVersion` INT(11) NULL DEFAULT '0', `FreeTextField1` VARCHAR(50) NULL DEFAULT NULL,`FreeTextField2` VARCHAR(50) NULL DEFAULT NULL, `FreeTextField3` VARCHAR(50) NULL DEFAULT NULL, `FreeTextField4` VARCHAR(50) NULL DEFAULT NULL,`FreeTextField5` VARCHAR(50) NULL DEFAULT NULL, `IdSpecificationBook` VARCHAR(50) NULL DEFAULT NULL, `SpecificationGuid` VARCHAR(50) NULL DEFAULT NULL,`NotForIntrastat` BIT DEFAULT 0, `PlusMinusPercent2` DOUBLE NULL DEFAULT '0', `DeviantDeliveryDate` datetime NULL,`EditKind` varchar(50) NULL,`EditDate` datetime NULL,`EditUser` varchar(15) NULL, PRIMARY KEY (`IdAuto`), UNIQUE INDEX `IdAuto_UNIQUE` (`IdAuto` ASC));";
                        ExecuteCommand(strSql, translocal);
                        strSql = "ALTER TABLE tblDocs_Details_Log CHANGE COLUMN `IdAuto` `IdAuto` INT(11) NOT NULL AUTO_INCREMENT";
                        ExecuteCommand(strSql, translocal);
                    }
                    // Dropping first makes the CREATE repeatable on a database that already has an
                    // older trigger.
                    strSql = "DROP TRIGGER IF EXISTS tblDocs_Details_Delete_Trigger";
                    ExecuteCommand(strSql, translocal);
                    // For each deleted row, the trigger copies the OLD values and adds 'Deleted',
                    // the current time and the IdEmployee of the newest tblLogins row whose
                    // ComputerName equals the server's @@hostname.
                    strSql = "CREATE TRIGGER tblDocs_Details_Delete_Trigger AFTER DELETE ON tblDocs_Details FOR EACH ROW BEGIN " + Environment.NewLine +
                        "Insert Into tblDocs_Details_Log (AdditionalCosts,AssemblyVersion,CalcNetPlusSurcharge,DescriptionLine1,DescriptionLine2,DescriptionDetails,DrawingIndex,FreeTextField1,FreeTextField2,FreeTextField3,FreeTextField4,FreeTextField5,HeightMM,IdAccount,IdArticle,IdCompany,IdDoc,IdDocType,IdEmployee,IdKindOfBusiness,IdKindOfTransport,IdMaterial,IdSpecificationBook,IdStatisticExport,IdStatisticImport,IdStockRoom,IdSurcharge,IdVAT,IdWageType,Indent,LengthMM,Line,MaterialWeightKg,Measure,Minutes,PiecePrice,Pieces,PlusMinusPercent,PosNr,PosType,PriceUnit,PurchasePriceMisc,PurchaseRebatMisc,Quantity,QuantityDelivered,SalaryPerHour,SalesPriceArticle,SalesPriceMisc,SalesPriceSalary,SourceIdCompany,SourceIdDoc,SourceIdDocType,SpecificationGuid,Surcharge,SurchargePercent,SurfaceQm,TotalQuantity,WidthMM,Workday,NotForIntrastat,PlusMinusPercent2,DeviantDeliveryDate,EditKind,EditDate,EditUser)" + Environment.NewLine +
                        "Select OLD.AdditionalCosts,OLD.AssemblyVersion,OLD.CalcNetPlusSurcharge,OLD.DescriptionLine1,OLD.DescriptionLine2,OLD.DescriptionDetails, OLD.DrawingIndex,OLD.FreeTextField1,OLD.FreeTextField2,OLD.FreeTextField3,OLD.FreeTextField4,OLD.FreeTextField5,OLD.HeightMM,OLD.IdAccount,OLD.IdArticle,OLD.IdCompany,OLD.IdDoc,OLD.IdDocType,OLD.IdEmployee,OLD.IdKindOfBusiness,OLD.IdKindOfTransport,OLD.IdMaterial,OLD.IdSpecificationBook,OLD.IdStatisticExport,OLD.IdStatisticImport,OLD.IdStockRoom,OLD.IdSurcharge,OLD.IdVAT,OLD.IdWageType,OLD.Indent,OLD.LengthMM,OLD.Line,OLD.MaterialWeightKg,OLD.Measure,OLD.Minutes,OLD.PiecePrice,OLD.Pieces,OLD.PlusMinusPercent,OLD.PosNr,OLD.PosType,OLD.PriceUnit,OLD.PurchasePriceMisc,OLD.PurchaseRebatMisc,OLD.Quantity,OLD.QuantityDelivered,OLD.SalaryPerHour,OLD.SalesPriceArticle,OLD.SalesPriceMisc,OLD.SalesPriceSalary,OLD.SourceIdCompany,OLD.SourceIdDoc,OLD.SourceIdDocType,OLD.SpecificationGuid,OLD.Surcharge,OLD.SurchargePercent,OLD.SurfaceQm,OLD.TotalQuantity,OLD.WidthMM,OLD.Workday,OLD.NotForIntrastat,OLD.PlusMinusPercent2,OLD.DeviantDeliveryDate,'Deleted',now(),(Select IdEmployee From tblLogins Where ComputerName = @@hostname Order By IdAuto DESC Limit 1);" + Environment.NewLine +
                        "end";
                    ExecuteCommand(strSql, translocal);
                }
                else
                {
                    if (!boTableExists)
                    {
                        // SQL Server uses IDENTITY(1,1) for IdAuto and a clustered primary key,
                        // and varchar(max) where the MySQL table uses TEXT.
                        strSql = "CREATE TABLE tblDocs_Details_Log" +
                          "(IdAuto int IDENTITY(1,1) NOT NULL,IdCompany smallint NOT NULL,IdDocType int NOT NULL,IdDoc int NOT NULL,Line smallint NOT NULL,PosType varchar(1) NULL,PosNr varchar(18) NULL,IdArticle varchar(15) NULL,DescriptionLine1 varchar(250) NULL,DescriptionLine2 varchar(255) NULL,DescriptionDetails varchar(max),Quantity real NULL,Measure varchar(5) NULL,PiecePrice money NULL,PlusMinusPercent real NULL,PriceUnit int NULL,QuantityDelivered real NULL,SourceIdDocType int NULL,SourceIdDoc int NULL,IdVAT smallint NULL,IdStockRoom int NULL,Indent smallint NULL,DrawingIndex varchar(30) NULL,Pieces real NULL,SalesPriceArticle money NULL,SalaryPerHour money NULL,[Minutes] real NULL,SalesPriceSalary money NULL,PurchasePriceMisc money NULL,SalesPriceMisc money NULL,TotalQuantity real NULL,IdMaterial smallint NULL,MaterialWeightKg real NULL,SurfaceQm real NULL,SourceIdCompany int NULL,IdSurcharge int NULL,Surcharge money NULL,IdEmployee int NULL,SurchargePercent real NULL,CalcNetPlusSurcharge smallint NULL,IdAccount varchar(15) NULL,Workday datetime NULL,IdWageType int NULL,AdditionalCosts money NULL,LengthMM int NULL,WidthMM int NULL,HeightMM int NULL,IdKindOfBusiness int NULL,IdStatisticImport int NULL,IdStatisticExport int NULL,IdKindOfTransport int NULL,AssemblyVersion int NULL,FreeTextField1 varchar(50) NULL,FreeTextField2 varchar(50) NULL,FreeTextField3 varchar(50) NULL,FreeTextField4 varchar(50) NULL,FreeTextField5 varchar(50) NULL,PurchaseRebatMisc real NULL,IdSpecificationBook varchar(50) NULL,SpecificationGuid varchar(50) NULL,NotForIntrastat BIT DEFAULT 0, PlusMinusPercent2 real NULL, DeviantDeliveryDate datetime NULL,EditKind varchar(50) NULL,EditDate datetime NULL, EditUser varchar(15) NULL, CONSTRAINT PK_tblDocs_Details_Log PRIMARY KEY CLUSTERED (IdAuto ASC))";
                        ExecuteCommand(strSql, translocal);
                    }
                    strSql = "IF EXISTS (SELECT * FROM sys.objects WHERE [name] = N'tblDocs_Details_Delete_Trigger' AND [type] = 'TR') BEGIN DROP TRIGGER tblDocs_Details_Delete_Trigger END";
                    ExecuteCommand(strSql, translocal);
                    // The SQL Server trigger reads the pseudo-table deleted, so one insert covers
                    // every row a statement removes. The time drops its milliseconds: DateAdd(ms,
                    // -DatePart(ms, getdate()), getdate()) turns 10:15:30.347 into 10:15:30.000.
                    // The user is the newest tblLogins entry whose ComputerName equals
                    // HOST_NAME().
                    strSql = "CREATE TRIGGER tblDocs_Details_Delete_Trigger ON  tblDocs_Details AFTER DELETE AS BEGIN " + Environment.NewLine +
                        "SET NOCOUNT ON;" + Environment.NewLine +
                        "Insert Into tblDocs_Details_Log (AdditionalCosts,AssemblyVersion,CalcNetPlusSurcharge,DescriptionLine1,DescriptionLine2,DescriptionDetails,DrawingIndex,FreeTextField1,FreeTextField2,FreeTextField3,FreeTextField4,FreeTextField5,HeightMM,IdAccount,IdArticle,IdCompany,IdDoc,IdDocType,IdEmployee,IdKindOfBusiness,IdKindOfTransport,IdMaterial,IdSpecificationBook,IdStatisticExport,IdStatisticImport,IdStockRoom,IdSurcharge,IdVAT,IdWageType,Indent,LengthMM,Line,MaterialWeightKg,Measure,[Minutes],PiecePrice,Pieces,PlusMinusPercent,PosNr,PosType,PriceUnit,PurchasePriceMisc,PurchaseRebatMisc,Quantity,QuantityDelivered,SalaryPerHour,SalesPriceArticle,SalesPriceMisc,SalesPriceSalary,SourceIdCompany,SourceIdDoc,SourceIdDocType,SpecificationGuid,Surcharge,SurchargePercent,SurfaceQm,TotalQuantity,WidthMM,Workday,NotForIntrastat,PlusMinusPercent2,DeviantDeliveryDate,EditKind,EditDate,EditUser) " + Environment.NewLine +
                        "Select AdditionalCosts,AssemblyVersion,CalcNetPlusSurcharge,DescriptionLine1,DescriptionLine2,DescriptionDetails,DrawingIndex,FreeTextField1,FreeTextField2,FreeTextField3,FreeTextField4,FreeTextField5,HeightMM,IdAccount,IdArticle,IdCompany,IdDoc,IdDocType,IdEmployee,IdKindOfBusiness,IdKindOfTransport,IdMaterial,IdSpecificationBook,IdStatisticExport,IdStatisticImport,IdStockRoom,IdSurcharge,IdVAT,IdWageType,Indent,LengthMM,Line,MaterialWeightKg,Measure,[Minutes],PiecePrice,Pieces,PlusMinusPercent,PosNr,PosType,PriceUnit,PurchasePriceMisc,PurchaseRebatMisc,Quantity,QuantityDelivered,SalaryPerHour,SalesPriceArticle,SalesPriceMisc,SalesPriceSalary,SourceIdCompany,SourceIdDoc,SourceIdDocType,SpecificationGuid,Surcharge,SurchargePercent,SurfaceQm,TotalQuantity,WidthMM,Workday,NotForIntrastat,PlusMinusPercent2,DeviantDeliveryDate, 'Deleted',DateAdd(ms, -DatePart(ms,getdate()), getdate()),(Select TOP(1) IdEmployee From tblLogins Where ComputerName = HOST_NAME() Order By IdAuto DESC) From deleted" + Environment.NewLine +
                        "END";
                    ExecuteCommand(strSql, translocal);
                }

                // The ini key is written only after the commit succeeds. Write with ExThrow lets
                // an ini error reach the catch below.
                translocal.Commit();

                this.mclsIniFileHandler.SetValue("DocsDetailsLogTable", "tblDocs_Details_Log");
                this.mclsIniFileHandler.Write(IniFileHandler.enuExHandling.ExThrow);

                DevExpress.XtraEditors.XtraMessageBox.Show("Das Protokoll wurde aktiviert!");

            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExInform);
                if (translocal != null)
                {
                    translocal.Rollback();
                }
            }
        }

        /// <summary>
        /// After a warning and an input box (default 15, numeric, at least 15), changes the length
        /// of the article number. Every IdArticle column in the listed tables, and finally
        /// tblArticles.ID, gets VARCHAR of the entered length, all in one transaction with
        /// 600-second timeouts. Load shows the button only for MySQL.
        /// </summary>
        private void btnChangeArticleLenght_Click(object sender, System.EventArgs e)
        {
            IDbTransaction translocal = null;

            try
            {

                if (DevExpress.XtraEditors.XtraMessageBox.Show("Wollen Sie die Artikelnummer Länge wirklich abändern?" + Environment.NewLine +
                                                               "Bei einer Kürzung kann es zu Datenverlust kommen!!!", "ZenlaVik DB Tool", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {

                    string sLenght = "15";
                    InputBoxResult result = new InputBoxResult();
                    // inputBox_Validating rejects empty input, non-numeric input and values below
                    // 15 before OK is possible.
                    result = frmInputBox.Show("Länge der Artikelnummer:", "ZenlaVik DB Tool", sLenght, this.inputBox_Validating);
                    if (result.OK)
                    {
                        sLenght = result.Text;
                        string strSql = "";
                        // tblSpecification_Datas_Details is optional. Its existence is checked
                        // before the transaction, and it is altered only when present.
                        bool boSpecTableExists = this.TableExist("tblSpecification_Datas_Details");

                        translocal = mconDb.BeginTransaction();
                        // The non-MySQL syntax is ALTER COLUMN and the MySQL syntax is MODIFY.
                        // Both branches use the same tables in the same order, with tblArticles.ID
                        // last.
                        if (SDDBConnection.GetDatabaseFromConnection(mconDb) != DataHandler.SupportedDatabases.MySql)
                        {
                            // The entered text goes straight into VARCHAR(n). Example: input 20
                            // gives "ALTER TABLE tblArticles_Assemblies ALTER COLUMN IdArticle
                            // VARCHAR(20)".
                            strSql = "ALTER TABLE tblArticles_Assemblies ALTER COLUMN IdArticle VARCHAR(" + sLenght + ")";
                            ExecuteCommand(strSql, translocal, 600);
                            strSql = "ALTER TABLE tblArticles_Movements ALTER COLUMN IdArticle VARCHAR(" + sLenght + ")";
                            ExecuteCommand(strSql, translocal, 600);
                            strSql = "ALTER TABLE tblArticles_Serialnumbers ALTER COLUMN IdArticle VARCHAR(" + sLenght + ")";
                            ExecuteCommand(strSql, translocal, 600);
                            strSql = "ALTER TABLE tblArticles_Stock ALTER COLUMN IdArticle VARCHAR(" + sLenght + ")";
                            ExecuteCommand(strSql, translocal, 600);
                            strSql = "ALTER TABLE tblArticles_Supplier ALTER COLUMN IdArticle VARCHAR(" + sLenght + ")";
                            ExecuteCommand(strSql, translocal, 600);
                            strSql = "ALTER TABLE tblArticles_Weights ALTER COLUMN IdArticle VARCHAR(" + sLenght + ")";
                            ExecuteCommand(strSql, translocal, 600);
                            strSql = "ALTER TABLE tblCalculations_Details ALTER COLUMN IdArticle VARCHAR(" + sLenght + ")";
                            ExecuteCommand(strSql, translocal, 600);
                            strSql = "ALTER TABLE tblDocs_Details ALTER COLUMN IdArticle VARCHAR(" + sLenght + ")";
                            ExecuteCommand(strSql, translocal, 600);
                            strSql = "ALTER TABLE tblDocs_Details_Assemblies ALTER COLUMN IdArticle VARCHAR(" + sLenght + ")";
                            ExecuteCommand(strSql, translocal, 600);
                            strSql = "ALTER TABLE tblDocs_Details_AssembliesHeader ALTER COLUMN IdArticle VARCHAR(" + sLenght + ")";
                            ExecuteCommand(strSql, translocal, 600);
                            strSql = "ALTER TABLE tblPriceLists_Details ALTER COLUMN IdArticle VARCHAR(" + sLenght + ")";
                            ExecuteCommand(strSql, translocal, 600);
                            if (boSpecTableExists)
                            {
                                strSql = "ALTER TABLE tblSpecification_Datas_Details ALTER COLUMN IdArticle VARCHAR(" + sLenght + ")";
                                ExecuteCommand(strSql, translocal, 600);
                            }
                            strSql = "ALTER TABLE tblArticles_Datanorm_Z ALTER COLUMN IdArticle VARCHAR(" + sLenght + ")";
                            ExecuteCommand(strSql, translocal, 600);
                            strSql = "ALTER TABLE tblArticles ALTER COLUMN ID VARCHAR(" + sLenght + ")";
                            ExecuteCommand(strSql, translocal, 600);
                        }
                        else
                        {
                            strSql = "ALTER TABLE tblArticles_Assemblies MODIFY IdArticle VARCHAR(" + sLenght + ")";
                            ExecuteCommand(strSql, translocal, 600);
                            strSql = "ALTER TABLE tblArticles_Movements MODIFY IdArticle VARCHAR(" + sLenght + ")";
                            ExecuteCommand(strSql, translocal, 600);
                            strSql = "ALTER TABLE tblArticles_Serialnumbers MODIFY IdArticle VARCHAR(" + sLenght + ")";
                            ExecuteCommand(strSql, translocal, 600);
                            strSql = "ALTER TABLE tblArticles_Stock MODIFY IdArticle VARCHAR(" + sLenght + ")";
                            ExecuteCommand(strSql, translocal, 600);
                            strSql = "ALTER TABLE tblArticles_Supplier MODIFY IdArticle VARCHAR(" + sLenght + ")";
                            ExecuteCommand(strSql, translocal, 600);
                            strSql = "ALTER TABLE tblArticles_Weights MODIFY IdArticle VARCHAR(" + sLenght + ")";
                            ExecuteCommand(strSql, translocal, 600);
                            strSql = "ALTER TABLE tblCalculations_Details MODIFY IdArticle VARCHAR(" + sLenght + ")";
                            ExecuteCommand(strSql, translocal, 600);
                            strSql = "ALTER TABLE tblDocs_Details MODIFY IdArticle VARCHAR(" + sLenght + ")";
                            ExecuteCommand(strSql, translocal, 600);
                            strSql = "ALTER TABLE tblDocs_Details_Assemblies MODIFY IdArticle VARCHAR(" + sLenght + ")";
                            ExecuteCommand(strSql, translocal, 600);
                            strSql = "ALTER TABLE tblDocs_Details_AssembliesHeader MODIFY IdArticle VARCHAR(" + sLenght + ")";
                            ExecuteCommand(strSql, translocal, 600);
                            strSql = "ALTER TABLE tblPriceLists_Details MODIFY IdArticle VARCHAR(" + sLenght + ")";
                            ExecuteCommand(strSql, translocal, 600);
                            // This branch checks existence again through TableExist instead of
                            // reusing boSpecTableExists, reading the table list once more.
                            if (this.TableExist("tblSpecification_Datas_Details"))
                            {
                                strSql = "ALTER TABLE tblSpecification_Datas_Details MODIFY IdArticle VARCHAR(" + sLenght + ")";
                                ExecuteCommand(strSql, translocal, 600);
                            }
                            strSql = "ALTER TABLE tblArticles_Datanorm_Z MODIFY IdArticle VARCHAR(" + sLenght + ")";
                            ExecuteCommand(strSql, translocal, 600);
                            strSql = "ALTER TABLE tblArticles MODIFY ID VARCHAR(" + sLenght + ")";
                            ExecuteCommand(strSql, translocal, 600);
                        }

                        translocal.Commit();

                        DevExpress.XtraEditors.XtraMessageBox.Show("Änderungen wurden erfolgreich durchgeführt.");
                    }

                }

            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExInform);
                if (translocal != null)
                {
                    translocal.Rollback();
                }
            }

        }

        /// <summary>
        /// Runs a non-query on the form's connection with an explicit timeout in seconds.
        /// transaction1 may be null for statements outside a transaction.
        /// </summary>
        private void ExecuteCommand(string CommandText, IDbTransaction transaction1, int Timeout)
        {
            IDbCommand cmd2 = this.mconDb.CreateCommand();
            cmd2.CommandText = CommandText;
            cmd2.CommandTimeout = Timeout;
            cmd2.Transaction = transaction1;
            cmd2.ExecuteNonQuery();
        }

        /// <summary>
        /// Same without a timeout, so the provider's default command timeout applies (30 seconds
        /// for SqlClient).
        /// </summary>
        private void ExecuteCommand(string CommandText, IDbTransaction transaction1)
        {
            IDbCommand cmd2 = this.mconDb.CreateCommand();
            cmd2.CommandText = CommandText;
            cmd2.Transaction = transaction1;
            cmd2.ExecuteNonQuery();
        }

        /// <summary>
        /// Shows the connection string and the runtime type name of the connection, such as
        /// "SqlConnection". It does nothing while msConnectionString is empty.
        /// </summary>
        private void btnConnectionString_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!this.msConnectionString.Equals(""))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Aktuelle Verbindungszeichenfolge:" + Environment.NewLine +
                                                               this.msConnectionString + Environment.NewLine + Environment.NewLine +
                                                               "Verbindungstyp:" + Environment.NewLine + this.mconDb.GetType().Name, "Datenbankverbindung");
                }
            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExInform);
            }
        }

        /// <summary>
        /// Validates the article-length input box. Blank, non-numeric and numeric values below 15
        /// set Cancel with a message. Example: "12" is rejected with the below-15 message, and "20"
        /// passes. The checks are separate ifs, so a later failing check overwrites an earlier
        /// message.
        /// </summary>
        private void inputBox_Validating(object sender, InputBoxValidatingArgs e)
        {
            if (e.Text.Trim().Length == 0)
            {
                e.Cancel = true;
                e.Message = "leere Eingabe ist ungültig";
            }
            if (!DataHandler.IsNumeric(e.Text))
            {
                e.Cancel = true;
                e.Message = "nur nummerische Werte";
            }
            else
            {
                if (DataHandler.CInt(e.Text) < 15)
                {
                    e.Cancel = true;
                    e.Message = "Länge kleiner 15 ungültig";
                }
            }

        }

        /// <summary>
        /// On SQL Server or the MySqlConnector type, converts every string column that reports a
        /// length of 2147483647 (int.MaxValue) to VARCHAR(MAX), table by table, in one transaction.
        /// tblFileAttachments is skipped. Other databases only get a message.
        /// </summary>
        private void btnText2Varchar_Click(object sender, EventArgs e)
        {

            IDbTransaction translocal = null;
            ZallaFen.ProgressForm progressForm = null;
            try
            {

                if (SDDBConnection.GetDatabaseFromConnection(mconDb) == DataHandler.SupportedDatabases.MicrosoftSql ||
                    SDDBConnection.GetDatabaseFromConnection(mconDb) == DataHandler.SupportedDatabases.MySqlConnector)
                {

                    DataTable dtblAll = this.AllDataTables();
                    int iAll = dtblAll.Rows.Count;
                    string sTablename = "";
                    string sSql = "";

                    // The transaction is opened before the schema reads, so DataSchema receives
                    // translocal. SqlClient rejects commands on a connection with a pending
                    // transaction unless they carry it.
                    translocal = this.mconDb.BeginTransaction();

                    progressForm = new ZallaFen.ProgressForm("Analysiere Datenbank ...", "Alle Tabellen");
                    progressForm.MaxProgress = iAll;
                    progressForm.StatusTextFontHeight = 9;
                    progressForm.Show();
                    Application.DoEvents();

                    for (int i = 0; i < iAll; i++)
                    {
                        sTablename = dtblAll.Rows[i]["Tablename"].ToString();
                        if (sTablename != "tblFileAttachments")
                        {
                            DataTable dtblSchema = this.DataSchema(sTablename, translocal);
                            for (int j = 0; j < dtblSchema.Rows.Count; j++)
                            {
                                // Both checks compare the text form of the schema values. A
                                // System.String column with MaxLenght 2147483647 matches; a
                                // varchar(50) column with MaxLenght 50 does not.
                                if ((dtblSchema.Rows[j]["ColumnType"]).ToString() == "System.String" && (dtblSchema.Rows[j]["MaxLenght"]).ToString() == "2147483647")
                                {
                                    // Example: column DescriptionDetails in tblDocs_Details gives
                                    // "ALTER TABLE tblDocs_Details ALTER COLUMN DescriptionDetails
                                    // VARCHAR(MAX)".
                                    sSql = "ALTER TABLE " + sTablename + " ALTER COLUMN " + (dtblSchema.Rows[j]["ColumnName"]).ToString() + " VARCHAR(MAX)";
                                    this.ExecuteCommand(sSql, translocal, 600);
                                }
                            }
                        }
                        // The step and the status text come after the table's work, so the label
                        // names the table just finished.
                        progressForm.DoStep();
                        progressForm.StatusText = "Tabelle " + sTablename;
                    }

                    // Commit comes before the success message, and the progress form is closed
                    // only after the message box is dismissed.
                    translocal.Commit();
                    DevExpress.XtraEditors.XtraMessageBox.Show("Änderungen wurden erfolgreich durchgeführt.");

                    progressForm.DoStep();
                    if (progressForm != null)
                    {
                        progressForm.CloseAndDispose();
                        progressForm = null;
                    }

                }
                else
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Die Konvertierung der Text Datenfelder ist nur bei Verwendung einer MS SQL Datenbank notwendig ", "Datenbankverbindung");
                }

            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExInform);
                if (translocal != null)
                {
                    translocal.Rollback();
                }
                // On failure the progress form is closed and disposed here, after the rollback.
                if (progressForm != null)
                {
                    progressForm.Close();
                    progressForm.Dispose();
                    progressForm = null;
                }
            }
        }

        #endregion

    }

}
