/*
 * Brings the database schema and reference data forward through a series of update steps. Each
 * step opens a transaction on the shared mclsAppSettings.Connection, runs its statements through
 * one command and then either commits or rolls back. Each step calls PrepareDatabaseForUpdate
 * right after wiring the command, and calls ReleaseDatabaseFromUpdate only after a successful
 * commit; on MySQL these two turn autocommit and safe-update mode off and back on. Statements go
 * through ExecuteNonQuery, which logs each command and its completion to the ProtocolHandler, so a
 * failing statement shows as a COMMAND line with no DONE after it. The 527 step converts existing
 * history reports to plain text, while PrepareDatabaseForWork and SetupVAT are public and take no
 * protocol.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;

using ZallaFen;
using ZallaFen.Controls.IO;
using DevExpress.XtraEditors;
using DevExpress.Utils;

namespace ZenlaVik
{
    public partial class Welcome 
    {
        /// <summary>
        /// Adds the complaint-state constants, the three complaint tables with their foreign keys,
        /// and the long-text columns, all in one transaction so that a failure leaves none of it
        /// behind.
        /// </summary>
        private void UpdateDatabaseToVersion522(ProtocolHandler protocol)
        {
            IDbTransaction trans = null;
            IDbCommand cmd = null;

            try
            {
                // The transaction must exist before the command so that every statement, including
                // the session settings in PrepareDatabaseForUpdate, runs inside it.
                trans = mclsAppSettings.Connection.BeginTransaction();
                cmd = mclsAppSettings.Connection.CreateCommand();
                cmd.Transaction = trans;
                cmd.Connection = mclsAppSettings.Connection;

                // This overwrites cmd.CommandText on MySQL, so every statement below sets
                // CommandText afresh before executing.
                PrepareDatabaseForUpdate(cmd);

                #region tblConstants
                // The Grouping column name is quoted by EscapeSqlField for the current database
                // type, while the rest of the statement is the same for every type; IDs follow
                // GROUP_000n with Nr n, here n = 1 to 3.
                cmd.CommandText = "INSERT INTO tblConstants (ID, " + ZallaFen.DataHandler.EscapeSqlField("Grouping", mclsAppSettings.mDatabaseType) + ", Nr, Lettering) VALUES ('COMPSTATE_0001', 'COMPSTATE', 1, 'Offen')";
                ExecuteNonQuery(cmd, protocol);
                cmd.CommandText = "INSERT INTO tblConstants (ID, " + ZallaFen.DataHandler.EscapeSqlField("Grouping", mclsAppSettings.mDatabaseType) + ", Nr, Lettering) VALUES ('COMPSTATE_0002', 'COMPSTATE', 2, 'In Arbeit')";
                ExecuteNonQuery(cmd, protocol);
                cmd.CommandText = "INSERT INTO tblConstants (ID, " + ZallaFen.DataHandler.EscapeSqlField("Grouping", mclsAppSettings.mDatabaseType) + ", Nr, Lettering) VALUES ('COMPSTATE_0003', 'COMPSTATE', 3, 'Abgeschlossen')";
                ExecuteNonQuery(cmd, protocol);
                #endregion

                #region tblComplaint/tblComplaint_Team/tblComplaint_Action
                // Only the listed database types get the complaint tables; the branches differ
                // only in the auto-increment keyword, the InnoDB engine clause and the identifier
                // quoting (brackets versus backticks).
                switch (mclsAppSettings.DatabaseType)
                {
                    case DataHandler.SupportedDatabases.Access:
                    case DataHandler.SupportedDatabases.Sql:
                    case DataHandler.SupportedDatabases.SqlExpress:
                    case DataHandler.SupportedDatabases.SqlAzure:
                        // The three tables are created before any constraint, because the child
                        // tables' foreign keys to tblComplaint need tblComplaint to exist already.
                        cmd.CommandText = "CREATE TABLE tblComplaint (IdComplaint INT IDENTITY PRIMARY KEY, ComplaintNumber VARCHAR(20) NULL, ReferToIdDocType INT NULL, ReferToIdDoc INT NULL, ReferToIdCompany INT NULL, IdAdress VARCHAR(15) NOT NULL, IdArticle VARCHAR(15) NULL, StartDate DATETIME NULL, EndDate DATETIME NULL, IdComplaintState INT NULL, InspectionNumber varchar(30) NULL, InspectionDate DATETIME NULL, IdCompany INT NOT NULL)";
                        ExecuteNonQuery(cmd, protocol);
                        cmd.CommandText = "CREATE TABLE tblComplaint_Action (IdAuto INT IDENTITY PRIMARY KEY, PosNr VARCHAR(5) NULL, IdComplaint INT NOT NULL, IdActionType INT NOT NULL, StartDate DATETIME NULL, EndDate DATETIME NULL, IdEmployee VARCHAR(15) NULL, CompletelyProcessed BIT NULL, ImplementedDate DATETIME NULL)";
                        ExecuteNonQuery(cmd, protocol);
                        cmd.CommandText = "CREATE TABLE tblComplaint_Team (IdAuto INT IDENTITY PRIMARY KEY,  IdComplaint INT NOT NULL, IdEmployee VARCHAR(15) NULL, Role VARCHAR(15) NULL)";
                        ExecuteNonQuery(cmd, protocol);
                        // These two constraints tie tblComplaint_Action and tblComplaint_Team rows
                        // to an existing tblComplaint row through IdComplaint.
                        cmd.CommandText = "ALTER TABLE tblComplaint_Action ADD CONSTRAINT FK_tblComplaint_Action_tblComplaint FOREIGN KEY  ([IdComplaint]) REFERENCES tblComplaint ([IdComplaint])";
                        ExecuteNonQuery(cmd, protocol);
                        cmd.CommandText = "ALTER TABLE tblComplaint_Team ADD CONSTRAINT FK_tblComplaint_Team_tblComplaint FOREIGN KEY  ([IdComplaint]) REFERENCES tblComplaint ([IdComplaint])";
                        ExecuteNonQuery(cmd, protocol);

                        // These constraints point at tblAdress, tblArticles and tblEmployees, so
                        // those tables must already exist with an ID column when this step runs.
                        cmd.CommandText = "ALTER TABLE tblComplaint ADD CONSTRAINT FK_tblComplaint_tblAdress FOREIGN KEY  ([IdAdress]) REFERENCES tblAdress ([ID])";
                        ExecuteNonQuery(cmd, protocol);
                        cmd.CommandText = "ALTER TABLE tblComplaint ADD CONSTRAINT FK_tblComplaint_tblArticle FOREIGN KEY  ([IdArticle]) REFERENCES tblArticles ([ID])";
                        ExecuteNonQuery(cmd, protocol);
                        cmd.CommandText = "ALTER TABLE tblComplaint_Action ADD CONSTRAINT FK_tblComplaint_Action_tblEmployees FOREIGN KEY  ([IdEmployee]) REFERENCES tblEmployees ([ID])";
                        ExecuteNonQuery(cmd, protocol);
                        cmd.CommandText = "ALTER TABLE tblComplaint_Team ADD CONSTRAINT FK_tblComplaint_Team_tblEmployees FOREIGN KEY  ([IdEmployee]) REFERENCES tblEmployees ([ID])";
                        ExecuteNonQuery(cmd, protocol);
                        break;
                    // Mirrors the branch above statement for statement; a change to a column in
                    // one branch must be repeated here to keep both schemas equal.
                    case DataHandler.SupportedDatabases.MySql:
                        cmd.CommandText = "CREATE TABLE tblComplaint (IdComplaint INT AUTO_INCREMENT PRIMARY KEY, ComplaintNumber VARCHAR(20) NULL, ReferToIdDocType INT NULL, ReferToIdDoc INT NULL, ReferToIdCompany INT NULL, IdAdress VARCHAR(15) NOT NULL, IdArticle VARCHAR(15) NULL, StartDate DATETIME NULL, EndDate DATETIME NULL, IdComplaintState INT NULL, InspectionNumber varchar(30) NULL, InspectionDate DATETIME NULL, IdCompany INT NOT NULL) ENGINE=InnoDB";
                        ExecuteNonQuery(cmd, protocol);
                        cmd.CommandText = "CREATE TABLE tblComplaint_Action (IdAuto INT AUTO_INCREMENT PRIMARY KEY, PosNr VARCHAR(5) NULL,IdComplaint INT NOT NULL, IdActionType INT NOT NULL, StartDate DATETIME NULL, EndDate DATETIME NULL, IdEmployee VARCHAR(15) NULL, CompletelyProcessed BIT NULL, ImplementedDate DATETIME NULL) ENGINE=InnoDB";
                        ExecuteNonQuery(cmd, protocol);
                        cmd.CommandText = "CREATE TABLE tblComplaint_Team (IdAuto INT AUTO_INCREMENT PRIMARY KEY,  IdComplaint INT NOT NULL, IdEmployee VARCHAR(15) NULL, Role VARCHAR(15) NULL) ENGINE=InnoDB";
                        ExecuteNonQuery(cmd, protocol);
                        cmd.CommandText = "ALTER TABLE tblComplaint_Action ADD CONSTRAINT FK_tblComplaint_Action_tblComplaint FOREIGN KEY  (`IdComplaint`) REFERENCES tblComplaint (`IdComplaint`)";
                        ExecuteNonQuery(cmd, protocol);
                        cmd.CommandText = "ALTER TABLE tblComplaint_Team ADD CONSTRAINT FK_tblComplaint_Team_tblComplaint FOREIGN KEY  (`IdComplaint`) REFERENCES tblComplaint (`IdComplaint`)";
                        ExecuteNonQuery(cmd, protocol);

                        cmd.CommandText = "ALTER TABLE tblComplaint ADD CONSTRAINT FK_tblComplaint_tblAdress FOREIGN KEY  (`IdAdress`) REFERENCES tblAdress (`ID`)";
                        ExecuteNonQuery(cmd, protocol);
                        cmd.CommandText = "ALTER TABLE tblComplaint ADD CONSTRAINT FK_tblComplaint_tblArticle FOREIGN KEY  (`IdArticle`) REFERENCES tblArticles (`ID`)";
                        ExecuteNonQuery(cmd, protocol);
                        cmd.CommandText = "ALTER TABLE tblComplaint_Action ADD CONSTRAINT FK_tblComplaint_Action_tblEmployees FOREIGN KEY  (`IdEmployee`) REFERENCES tblEmployees (`ID`)";
                        ExecuteNonQuery(cmd, protocol);
                        cmd.CommandText = "ALTER TABLE tblComplaint_Team ADD CONSTRAINT FK_tblComplaint_Team_tblEmployees FOREIGN KEY  (`IdEmployee`) REFERENCES tblEmployees (`ID`)";
                        ExecuteNonQuery(cmd, protocol);
                        break;
                }

                // The long-text columns are added after the switch with MEMO for Access and TEXT
                // for every other type, each as its own ALTER statement.
                if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Access)
                    cmd.CommandText = "ALTER TABLE tblComplaint ADD CauseOfFailure MEMO NULL";
                else
                    cmd.CommandText = "ALTER TABLE tblComplaint ADD CauseOfFailure TEXT NULL";
                ExecuteNonQuery(cmd, protocol);
                if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Access)
                    cmd.CommandText = "ALTER TABLE tblComplaint ADD ErrorDescription MEMO NULL";
                else
                    cmd.CommandText = "ALTER TABLE tblComplaint ADD ErrorDescription TEXT NULL";
                ExecuteNonQuery(cmd, protocol);
                if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Access)
                    cmd.CommandText = "ALTER TABLE tblComplaint ADD TeamSuccess MEMO NULL";
                else
                    cmd.CommandText = "ALTER TABLE tblComplaint ADD TeamSuccess TEXT NULL";
                ExecuteNonQuery(cmd, protocol);

                if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Access)
                    cmd.CommandText = "ALTER TABLE tblComplaint_Action ADD Description MEMO NULL";
                else
                    cmd.CommandText = "ALTER TABLE tblComplaint_Action ADD Description TEXT NULL";
                ExecuteNonQuery(cmd, protocol);
                #endregion

                // The commit comes after the last ALTER, so every statement above is undone
                // together if any one of them throws.
                trans.Commit();

                // Runs only when the commit succeeded; on the failure path the catch block is
                // reached instead and this call is skipped.
                ReleaseDatabaseFromUpdate(cmd);
            }
            catch (Exception ex)
            {
                // trans is null only if BeginTransaction itself threw; the method itself does not
                // rethrow after handing the exception to ExHandler.
                if (trans != null)
                    trans.Rollback();
                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Rollback);
            }
            finally
            {
                // Cancel then Dispose on the command, then Dispose on the transaction, run whether
                // the step committed or rolled back.
                if (cmd != null)
                {
                    cmd.Cancel(); cmd.Dispose(); cmd = null;
                }
                if (trans != null)
                {
                    trans.Dispose(); trans = null;
                }
            }
        }

        /// <summary>
        /// Adds the internal and external cost columns to tblComplaint; DECIMAL(10,2) holds up to
        /// eight digits before the point and two after.
        /// </summary>
        private void UpdateDatabaseToVersion523(ProtocolHandler protocol)
        {
            IDbTransaction trans = null;
            IDbCommand cmd = null;

            try
            {
                trans = mclsAppSettings.Connection.BeginTransaction();
                cmd = mclsAppSettings.Connection.CreateCommand();
                cmd.Transaction = trans;
                cmd.Connection = mclsAppSettings.Connection;

                PrepareDatabaseForUpdate(cmd);


                // These statements pass a 900 second timeout instead of the 500 used by the
                // two-argument ExecuteNonQuery overload.
                cmd.CommandText = "ALTER TABLE tblComplaint ADD CostsInternal DECIMAL (10,2) DEFAULT 0";
                ExecuteNonQuery(cmd, 900, protocol);
                cmd.CommandText = "ALTER TABLE tblComplaint ADD CostsExternal DECIMAL (10,2) DEFAULT 0";
                ExecuteNonQuery(cmd, 900, protocol);


                trans.Commit();

                ReleaseDatabaseFromUpdate(cmd);
            }
            catch (Exception ex)
            {
                if (trans != null)
                    trans.Rollback();
                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Rollback);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Cancel(); cmd.Dispose(); cmd = null;
                }
                if (trans != null)
                {
                    trans.Dispose(); trans = null;
                }
            }
        }

        /// <summary>
        /// Adds the complaint-type and complaint-result constants and the two tblComplaint columns
        /// that go with them, in one transaction.
        /// </summary>
        private void UpdateDatabaseToVersion524(ProtocolHandler protocol)
        {
            IDbTransaction trans = null;
            IDbCommand cmd = null;

            try
            {
                trans = mclsAppSettings.Connection.BeginTransaction();
                cmd = mclsAppSettings.Connection.CreateCommand();
                cmd.Transaction = trans;
                cmd.Connection = mclsAppSettings.Connection;

                PrepareDatabaseForUpdate(cmd);

                #region tblConstants + tblComplaints
                // COMPTYPE gets Nr 1 to 3 and COMPRESULT below gets Nr 1 to 4, using the same ID
                // pattern as the COMPSTATE rows.
                cmd.CommandText = "INSERT INTO tblConstants (ID, " + ZallaFen.DataHandler.EscapeSqlField("Grouping", mclsAppSettings.mDatabaseType) + ", Nr, Lettering) VALUES ('COMPTYPE_0001', 'COMPTYPE', 1, 'Kundenreklamation')";
                ExecuteNonQuery(cmd, protocol);
                cmd.CommandText = "INSERT INTO tblConstants (ID, " + ZallaFen.DataHandler.EscapeSqlField("Grouping", mclsAppSettings.mDatabaseType) + ", Nr, Lettering) VALUES ('COMPTYPE_0002', 'COMPTYPE', 2, 'Lieferantenreklamation')";
                ExecuteNonQuery(cmd, protocol);
                cmd.CommandText = "INSERT INTO tblConstants (ID, " + ZallaFen.DataHandler.EscapeSqlField("Grouping", mclsAppSettings.mDatabaseType) + ", Nr, Lettering) VALUES ('COMPTYPE_0003', 'COMPTYPE', 3, 'Interne Reklamation')";
                ExecuteNonQuery(cmd, protocol);
                // Existing complaint rows get 0 here, which is not among the Nr values inserted
                // for COMPTYPE.
                cmd.CommandText = "ALTER TABLE tblComplaint ADD IdComplaintType INT DEFAULT 0";
                ExecuteNonQuery(cmd, 900, protocol);
                // The COMPRESULT constants are inserted after the type column is added; the order
                // between these inserts and the ALTER has no effect on the result, since all run
                // in the same transaction.
                cmd.CommandText = "INSERT INTO tblConstants (ID, " + ZallaFen.DataHandler.EscapeSqlField("Grouping", mclsAppSettings.mDatabaseType) + ", Nr, Lettering) VALUES ('COMPRESULT_0001', 'COMPRESULT', 1, 'Garantieleistung')";
                ExecuteNonQuery(cmd, protocol);
                cmd.CommandText = "INSERT INTO tblConstants (ID, " + ZallaFen.DataHandler.EscapeSqlField("Grouping", mclsAppSettings.mDatabaseType) + ", Nr, Lettering) VALUES ('COMPRESULT_0002', 'COMPRESULT', 2, 'Kulanz')";
                ExecuteNonQuery(cmd, protocol);
                cmd.CommandText = "INSERT INTO tblConstants (ID, " + ZallaFen.DataHandler.EscapeSqlField("Grouping", mclsAppSettings.mDatabaseType) + ", Nr, Lettering) VALUES ('COMPRESULT_0003', 'COMPRESULT', 3, 'Nacharbeit durch Kunde')";
                ExecuteNonQuery(cmd, protocol);
                cmd.CommandText = "INSERT INTO tblConstants (ID, " + ZallaFen.DataHandler.EscapeSqlField("Grouping", mclsAppSettings.mDatabaseType) + ", Nr, Lettering) VALUES ('COMPRESULT_0004', 'COMPRESULT', 4, 'unberechtigt')";
                ExecuteNonQuery(cmd, protocol);
                // As with IdComplaintType, the default 0 matches none of the COMPRESULT Nr values
                // 1 to 4.
                cmd.CommandText = "ALTER TABLE tblComplaint ADD IdComplaintResult INT DEFAULT 0";
                ExecuteNonQuery(cmd, 900, protocol);
                #endregion
                trans.Commit();

                ReleaseDatabaseFromUpdate(cmd);
            }
            catch (Exception ex)
            {
                if (trans != null)
                    trans.Rollback();
                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Rollback);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Cancel(); cmd.Dispose(); cmd = null;
                }
                if (trans != null)
                {
                    trans.Dispose(); trans = null;
                }
            }
        }

        /// <summary>
        /// Adds a ReportPlain column to the address history table and fills it with a plain-text
        /// copy of each row's Report, converted from RTF or HTML, while a progress form shows the
        /// row count.
        /// </summary>
        private void UpdateDatabaseToVersion527(ProtocolHandler protocol)
        {
            IDbTransaction trans = null;
            IDbCommand cmd = null;
            ProgressForm prog = null;
            
            try
            {
                // The data table is filled from the shared connection before BeginTransaction, so
                // the rows processed are those present before the column is added.
                Tables.Adress_History tblAdressHistory = new Tables.Adress_History(mclsAppSettings.Connection);
                DataTable dataTable = tblAdressHistory.DataTable();
                // The schema is used below only to copy the Report column's type when the provider
                // reports a COLUMN_TYPE column.
                DataTable schema = ZallaFen.DBConnection.SDDBConnection.GetTableSchema(mclsAppSettings.Connection, tblAdressHistory.Tablename);
                string rtf = "";
                string plain = "";
                // row indexes the data table from 0, while i counts from 1 for display; for count
                // = 3 the status reads record 1, 2 and 3 of 3, and SetProgress ends at
                // MaxProgress.
                int count = dataTable.Rows.Count;
                int i = 1;

                // The history table is read before anything else. ReportPlain is added also when
                // the table holds no row yet.
                {
                    TXTextControl.ServerTextControl serverTextControl1 = new TXTextControl.ServerTextControl();
                    serverTextControl1.Create();

                    // The ALTER and all row updates share this one transaction, so a failure
                    // outside the ignored row updates rolls the new column back as well.
                    trans = mclsAppSettings.Connection.BeginTransaction();

                    cmd = mclsAppSettings.Connection.CreateCommand();
                    cmd.Transaction = trans;
                    cmd.Connection = mclsAppSettings.Connection;

                    PrepareDatabaseForUpdate(cmd);

                    // MEMO is used for Access and TEXT otherwise, unless the schema lists
                    // COLUMN_TYPE, in which case ReportPlain gets exactly the type of Report.
                    string dataType = "TEXT";
                    if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Access)
                        dataType = "MEMO";
                    // When COLUMN_TYPE is present, the schema must contain a row for Report, or
                    // Rows[0] throws and the whole step rolls back.
                    if (schema.Columns.Contains("COLUMN_TYPE"))
                        dataType = DataHandler.CString(SDTableHelper.Select(schema, "COLUMN_NAME='Report'").Rows[0]["COLUMN_TYPE"]);
                    
                    // The type is upper-cased before being put into the statement, so a schema
                    // value such as longtext becomes LONGTEXT.
                    cmd.CommandText = "ALTER TABLE " + tblAdressHistory.Tablename + " ADD ReportPlain " + dataType.ToUpper() + " NULL";
                    ExecuteNonQuery(cmd, protocol);

                    // MaxProgress is count, so with an empty table the loop below does not run and
                    // only the column is added.
                    prog = new ProgressForm("Aktualisiere Aktivitäten ...");
                    prog.MaxProgress = count;
                    prog.StatusTextFontHeight = 9;
                    prog.TopMost = true;
                    prog.Show();

                    // plain is reset at the start of each iteration so that a row whose report is
                    // neither RTF nor HTML cannot reuse the previous row's text.
                    for (int row = 0; row < count; row++)
                    {
                        plain = "";
                        rtf = DataHandler.CString(dataTable.Rows[row]["Report"]);
                        if (!string.IsNullOrEmpty(rtf))
                        {
                            // RTF is checked first and HTML only if it is not RTF; a report
                            // matching neither leaves plain empty, and that row is not updated.
                            if (ZallaFen.Routines.IsRTFMail(rtf))
                                plain = SDTextControlFunctions.ConvertRTFTo(rtf, serverTextControl1, TXTextControl.StringStreamType.PlainText);
                            else if (ZallaFen.Routines.IsHtmlMail(rtf))
                                plain = SDTextControlFunctions.ConvertHTMLTo(rtf, serverTextControl1, TXTextControl.StringStreamType.PlainText);

                            // An empty conversion result leaves ReportPlain NULL for that row,
                            // since the column was added as NULL without a default.
                            if (!string.IsNullOrEmpty(plain))
                            {
                                // Single quotes are doubled for the SQL literal, so a text such as
                                // it's is stored as it's; any failure of this single update is
                                // swallowed by ExecuteNonQueryIgnore and the loop continues.
                                cmd.CommandText = "UPDATE " + tblAdressHistory.Tablename + " SET ReportPlain = '" + plain.Replace("'", "''") + "' WHERE ID = " + DataHandler.CString(dataTable.Rows[row]["ID"]);
                                ExecuteNonQueryIgnore(cmd, 900, protocol);
                            }
                        }

                        // Progress is updated for every row, including rows that were skipped or
                        // whose update failed.
                        prog.StatusText = "Datensatz " + i.ToString() + " von " + count.ToString() + " Zeilen ...";
                        prog.SetProgress(i);
                        i += 1;
                    }

                    // The progress form is closed only after commit and release; on an error the
                    // catch block closes it instead before rolling back.
                    trans.Commit();

                    ReleaseDatabaseFromUpdate(cmd);
                    prog.Close();
                    prog.Dispose();
                }

            }
            catch (Exception ex)
            {
                // prog is null if the error happened before the form was created, such as during
                // the ALTER; otherwise the form is closed here so it does not stay on top.
                if (prog != null)
                {
                    prog.Close(); 
                    prog.Dispose();
                }
                if (trans != null)
                    trans.Rollback();
                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Rollback);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Cancel(); cmd.Dispose(); cmd = null;
                }
                if (trans != null)
                {
                    trans.Dispose(); trans = null;
                }
            }
        }

        /// <summary>
        /// Adds the CurrentTemplateName column to tblDocs, up to 100 characters and nullable, with
        /// the same transaction pattern as the other steps.
        /// </summary>
        private void UpdateDatabaseToVersion612(ProtocolHandler protocol)
        {
            IDbTransaction trans = null;
            IDbCommand cmd = null;

            try
            {
                trans = mclsAppSettings.Connection.BeginTransaction();
                cmd = mclsAppSettings.Connection.CreateCommand();
                cmd.Transaction = trans;
                cmd.Connection = mclsAppSettings.Connection;

                PrepareDatabaseForUpdate(cmd);

                // No default is given, so existing documents get NULL in this column.
                cmd.CommandText = "ALTER TABLE tblDocs ADD CurrentTemplateName VARCHAR(100) NULL";
                ExecuteNonQuery(cmd, 900, protocol);

                trans.Commit();
                ReleaseDatabaseFromUpdate(cmd);
            }
            catch (Exception ex)
            {
                if (trans != null)
                    trans.Rollback();
                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Rollback);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Cancel(); cmd.Dispose(); cmd = null;
                }
                if (trans != null)
                {
                    trans.Dispose(); trans = null;
                }
            }
        }

        /// <summary>
        /// Adds the integer AutoScaleMode column to tblEmployees in its own transaction.
        /// </summary>
        private void UpdateDatabaseToVersion613(ProtocolHandler protocol)
        {
            IDbTransaction trans = null;
            IDbCommand cmd = null;

            try
            {
                trans = mclsAppSettings.Connection.BeginTransaction();
                cmd = mclsAppSettings.Connection.CreateCommand();
                cmd.Transaction = trans;
                cmd.Connection = mclsAppSettings.Connection;

                PrepareDatabaseForUpdate(cmd);

                // Existing employee rows get 0 through the default.
                cmd.CommandText = "ALTER TABLE tblEmployees ADD AutoScaleMode INT DEFAULT 0";
                ExecuteNonQuery(cmd, 900, protocol);

                trans.Commit();
                ReleaseDatabaseFromUpdate(cmd);
            }
            catch (Exception ex)
            {
                if (trans != null)
                    trans.Rollback();
                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Rollback);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Cancel(); cmd.Dispose(); cmd = null;
                }
                if (trans != null)
                {
                    trans.Dispose(); trans = null;
                }
            }
        }

        /// <summary>
        /// Adds the PaymentBonus column to tblDocs in its own transaction.
        /// </summary>
        private void UpdateDatabaseToVersion614(ProtocolHandler protocol)
        {
            IDbTransaction trans = null;
            IDbCommand cmd = null;

            try
            {
                trans = mclsAppSettings.Connection.BeginTransaction();
                cmd = mclsAppSettings.Connection.CreateCommand();
                cmd.Transaction = trans;
                cmd.Connection = mclsAppSettings.Connection;

                PrepareDatabaseForUpdate(cmd);

                // REAL is a floating-point type, unlike the DECIMAL(10,2) cost columns; existing
                // documents get 0 through the default.
                cmd.CommandText = "ALTER TABLE tblDocs ADD PaymentBonus REAL DEFAULT 0";
                ExecuteNonQuery(cmd, 900, protocol);

                trans.Commit();
                ReleaseDatabaseFromUpdate(cmd);
            }
            catch (Exception ex)
            {
                if (trans != null)
                    trans.Rollback();
                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Rollback);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Cancel(); cmd.Dispose(); cmd = null;
                }
                if (trans != null)
                {
                    trans.Dispose(); trans = null;
                }
            }
        }


        /// <summary>
        /// Runs its statements through the caller's command, so on MySQL the session settings are
        /// sent inside the caller's transaction; other database types send nothing here.
        /// </summary>
        private void PrepareDatabaseForUpdate(IDbCommand cmd)
        {
            if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.MySql)
            {
                // Turning autocommit off and safe-update mode off lets the update run as one unit
                // and allows UPDATE statements whose WHERE does not use a key, such as the per-row
                // ReportPlain update.
                cmd.CommandText = "SET autocommit=0;";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "SET SQL_SAFE_UPDATES=0;";
                cmd.ExecuteNonQuery();
            }
            // For Access, the only action is the StoreAccessMaxLocksInRegistry call; no statement
            // is sent.
            if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Access)
                StoreAccessMaxLocksInRegistry();
        }

        /// <summary>
        /// Public setup for normal work rather than for an update; unlike PrepareDatabaseForUpdate
        /// it leaves autocommit alone and turns off only safe-update mode.
        /// </summary>
        public void PrepareDatabaseForWork()
        {
            // The azure check is a case-sensitive substring test on the connection string, so a
            // MySQL connection string containing azure skips this block.
            if ((mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.MySql) && (!mclsAppSettings.Connection.ConnectionString.Contains("azure")))
            {
                IDbTransaction trans = null;
                IDbCommand cmd = null;
                try
                {
                    trans = mclsAppSettings.Connection.BeginTransaction();
                    cmd = mclsAppSettings.Connection.CreateCommand();
                    cmd.Transaction = trans;
                    cmd.Connection = mclsAppSettings.Connection;
                    // The setting is sent in its own short transaction, committed at once, and is
                    // not turned back on by this method.
                    cmd.CommandText = "SET SQL_SAFE_UPDATES=0;";
                    cmd.ExecuteNonQuery();
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    if (trans != null)
                        trans.Rollback();
                    mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Rollback);
                }
                finally
                {
                    if (cmd != null)
                    {
                        cmd.Cancel(); cmd.Dispose(); cmd = null;
                    }
                    if (trans != null)
                    {
                        trans.Dispose(); trans = null;
                    }
                }
            }
            // The Access branch runs independently of the MySQL block above, just as in
            // PrepareDatabaseForUpdate.
            if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Access)
                StoreAccessMaxLocksInRegistry();
        }

        /// <summary>
        /// Undoes PrepareDatabaseForUpdate on MySQL by setting autocommit and safe-update mode back
        /// to 1; for every other database type it does nothing.
        /// </summary>
        private void ReleaseDatabaseFromUpdate(IDbCommand cmd)
        {
            if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.MySql)
            {
                // These statements bypass ExecuteNonQuery, so they are not written to the protocol
                // and keep the command's current timeout.
                cmd.CommandText = "SET autocommit=1;";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "SET SQL_SAFE_UPDATES=1;";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Uses a 500 second timeout; the update steps pass 900 explicitly when they need longer.
        /// </summary>
        private void ExecuteNonQuery(IDbCommand cmd, ProtocolHandler protocol)
        {
            ExecuteNonQuery(cmd, 500, protocol);
        }

        /// <summary>
        /// Writes the statement before running it and DONE after it, so if ExecuteNonQuery throws,
        /// the protocol ends with that statement's COMMAND line.
        /// </summary>
        private void ExecuteNonQuery(IDbCommand cmd, int iCommandTimeout, ProtocolHandler protocol)
        {
            protocol.WriteLine("COMMAND: " + cmd.CommandText);

            // CommandTimeout is in seconds for ADO.NET commands and stays set on the shared
            // command for any later statement sent outside this method.
            cmd.CommandTimeout = iCommandTimeout;
            cmd.ExecuteNonQuery();

            protocol.WriteLine("--> DONE");
        }

        /// <summary>
        /// Swallows any exception from one statement, including its timeout, so the caller
        /// continues; the protocol then shows COMMAND without DONE for that statement.
        /// </summary>
        private void ExecuteNonQueryIgnore(IDbCommand cmd, int iCommandTimeout, ProtocolHandler protocol)
        {
            try
            {
                ExecuteNonQuery(cmd, iCommandTimeout, protocol);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sets the VAT rate on accounts, but only on the first program start; every error is
        /// swallowed and no transaction is used.
        /// </summary>
        public void SetupVAT()
        {
           IDbCommand cmd = null;
           // On any later start the method returns before creating a command, so existing VAT
           // values stay untouched.
           if (IsFirstStartOfProgram == false)
               return;
            
            try
            {
                double dVAT = 0.0;
                // The country is the last two characters of the culture name, so de-DE gives DE;
                // an empty culture name makes Substring throw, which the empty catch absorbs, and
                // no update is sent.
                string culture = System.Globalization.CultureInfo.CurrentCulture.Name.ToString();
                string country = culture.Substring(culture.Length - 2).ToUpper();
                dVAT = 20.0;
                // Only accounts with a non-zero VAT are changed; accounts with VAT 0 keep 0 and
                // every other account is set to 20.
                string strSql = "UPDATE tblAccounts SET VAT=" + DataHandler.CSqlNum(dVAT) + " WHERE VAT <> 0";
                cmd = mclsAppSettings.Connection.CreateCommand();
                cmd.CommandText = strSql;
                cmd.ExecuteNonQuery();
            }
            catch
            {
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Cancel(); cmd.Dispose(); cmd = null;
                }
            }

        }

    }
}
