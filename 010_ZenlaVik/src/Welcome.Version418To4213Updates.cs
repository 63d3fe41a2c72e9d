/*
 * Schema migrations for the Welcome class, each of which moves the connected database one version
 * forward by adding columns, creating tables, inserting template document types or backfilling
 * values. Every method follows the same sequence. It opens a transaction on the shared
 * mclsAppSettings.Connection, binds one command to it and calls PrepareDatabaseForUpdate. It then
 * runs each statement through ExecuteNonQuery with the supplied protocol, commits, and calls
 * ReleaseDatabaseFromUpdate. SQL text branches on mclsAppSettings.DatabaseType: IDENTITY versus
 * AUTO_INCREMENT with ENGINE=InnoDB for new tables, and MEMO versus TEXT for long text columns.
 * The methods never call one another, and each one assumes the tables and columns it alters
 * already exist.
 */
using System;
using System.Data;
using static ZallaFen.ExHandler;
using static ZallaFen.DataHandler;
using ZallaFen.DBConnection;
using Helpers = ZallaFen.SD_Helpers;
using ZallaFen;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using SDCtrlBase;
using DevExpress.XtraLayout.Utils;
using SDHelper;
using SDZugFerd;
using DevExpress.XtraEditors.DXErrorProvider;
using ZallaFen.Select;

namespace ZenlaVik
{
    /// <summary>
    /// Hilfsklasse für die Migration einer Datenbank von einer zur anderen Version
    /// </summary>
    public partial class Welcome
    {
        #region private Hilfsmethoden

        /// <summary>
        /// Aktualisiert die Datenbank auf die Versionsnummer 418
        /// v1.9.2019 Änderungen im Protokoll der Ausgangsrechnungsverbuchung und Tabelle VouchersCB_Protocoll
        /// </summary>
        /// <param name="protocol">Das Protokoll, in welchem die Änderungen<br />
        /// in der Datenbank festgehalten werden sollen</param>
        private void UpdateDatabaseToVersion418(ZallaFen.ProtocolHandler protocol)
        {
            // Both handles start as null outside the try so that the catch and finally blocks can
            // tell how far setup got; if BeginTransaction throws, nothing is rolled back or
            // disposed.
            IDbTransaction myTransaction = null;
            IDbCommand myCommand = null;

            try
            {
                // The transaction lives on the connection shared through mclsAppSettings, so the
                // connection must already be open when this migration starts.
                myTransaction = mclsAppSettings.Connection.BeginTransaction();
                myCommand = mclsAppSettings.Connection.CreateCommand();
                // The command must carry the transaction. Providers such as SqlClient refuse to
                // execute a command on a connection with a pending local transaction unless its
                // Transaction property is set.
                myCommand.Transaction = myTransaction;
                myCommand.Connection = mclsAppSettings.Connection;
                // PrepareDatabaseForUpdate receives the command already bound to the transaction,
                // so it runs before any schema statement of this version.
                PrepareDatabaseForUpdate(myCommand);

                // The protocol table is dropped and rebuilt, so rows it held before are not
                // carried into the new layout. The statement needs the table to exist. If
                // ExecuteNonQuery throws here, the catch rolls back and nothing else of this
                // version runs.
                myCommand.CommandText = "DROP TABLE tblVouchersCB_Protocoll";
                ExecuteNonQuery(myCommand, protocol);
                // Only the four listed database types get a CREATE TABLE. The ALTER statements
                // below need the table, so a new database type must get its own case here.
                switch (mclsAppSettings.DatabaseType)
                {
                    case ZallaFen.DataHandler.SupportedDatabases.SQLServer:
                    case ZallaFen.DataHandler.SupportedDatabases.ODBC_SQLServer:
                    case ZallaFen.DataHandler.SupportedDatabases.ODBC_Access:
                    case ZallaFen.DataHandler.SupportedDatabases.Access:
                        // SQL Server and Access dialects share the IDENTITY syntax for the
                        // auto-numbered key. The integer columns default to 0 rather than NULL, so
                        // rows inserted without them read as 0.
                        myCommand.CommandText = "CREATE TABLE tblVouchersCB_Protocoll (IdAuto INT IDENTITY PRIMARY KEY," +
                                                "IdCompany INT DEFAULT 0, IdDocType INT DEFAULT 0, IdDoc INT DEFAULT 0, " +
                                                "DateOfBooking DATETIME NULL)";
                        ExecuteNonQuery(myCommand, protocol);
                        break;
                    case ZallaFen.DataHandler.SupportedDatabases.MySql:
                        // MySQL needs AUTO_INCREMENT instead of IDENTITY, and the table is created
                        // with the InnoDB storage engine.
                        myCommand.CommandText = "CREATE TABLE tblVouchersCB_Protocoll (IdAuto INT AUTO_INCREMENT PRIMARY KEY," +
                                                "IdCompany INT DEFAULT 0, IdDocType INT DEFAULT 0, IdDoc INT DEFAULT 0, " +
                                                "DateOfBooking DATETIME NULL) ENGINE=InnoDB";
                        ExecuteNonQuery(myCommand, protocol);
                        break;
                }

                // The remaining columns are added one by one after the table exists, each reusing
                // the same command by replacing CommandText, so they are created in this order.
                myCommand.CommandText = "ALTER TABLE tblVouchersCB_Protocoll ADD TypeOfBooking VARCHAR(50) NULL";
                ExecuteNonQuery(myCommand, protocol);

                myCommand.CommandText = "ALTER TABLE tblVouchersCB_Protocoll ADD IdClerk VARCHAR(15) NULL";
                ExecuteNonQuery(myCommand, protocol);

                myCommand.CommandText = "ALTER TABLE tblVouchersCB_Protocoll ADD DocDate DATETIME NULL";
                ExecuteNonQuery(myCommand, protocol);

                // Amount columns are REAL with DEFAULT 0, so rows inserted without a value hold 0
                // instead of NULL.
                myCommand.CommandText = "ALTER TABLE tblVouchersCB_Protocoll ADD GrossAmount REAL DEFAULT 0";
                ExecuteNonQuery(myCommand, protocol);

                myCommand.CommandText = "ALTER TABLE tblVouchersCB_Protocoll ADD NetAmount REAL DEFAULT 0";
                ExecuteNonQuery(myCommand, protocol);

                myCommand.CommandText = "ALTER TABLE tblVouchersCB_Protocoll ADD Description VARCHAR(255) NULL";
                ExecuteNonQuery(myCommand, protocol);

                // This step spells the column IDCashBox, while the step for version 422 adds
                // IdCashBox to tblDocs. The two are different tables, so nothing collides.
                myCommand.CommandText = "ALTER TABLE tblVouchersCB_Protocoll ADD IDCashBox INT DEFAULT 0";
                ExecuteNonQuery(myCommand, protocol);

                myCommand.CommandText = "ALTER TABLE tblVouchersCB_Protocoll ADD CurrentCounter REAL DEFAULT 0";
                ExecuteNonQuery(myCommand, protocol);

                // Only SupportedDatabases.Access takes MEMO for unlimited text. ODBC_Access, SQL
                // Server and MySQL all fall to the TEXT branch.
                if (mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.Access)
                { 
                    myCommand.CommandText = "ALTER TABLE tblVouchersCB_Protocoll ADD JWSResult MEMO NULL";
                }
                else
                { myCommand.CommandText = "ALTER TABLE tblVouchersCB_Protocoll ADD JWSResult TEXT NULL"; }
                // One execution serves both branches, because only CommandText differs between
                // them.
                ExecuteNonQuery(myCommand, protocol);

                // Commit comes only after every statement of this version succeeded.
                // ReleaseDatabaseFromUpdate follows it and, like the commit, sits inside the try.
                myTransaction.Commit();
                ReleaseDatabaseFromUpdate(myCommand);
            }
            catch (Exception ex)
            {
                // The null check covers the case where BeginTransaction itself failed. Otherwise
                // every statement already executed on this transaction is rolled back together.
                if (myTransaction != null) myTransaction.Rollback();
                // The exception goes to the application's handler with the show-to-parent mode
                // instead of being rethrown here, so this method returns normally to its caller
                // even when the migration failed.
                mclsAppSettings.ExHandler.HandleException(ex, enuExHandling.EX_HANDLING_PARENT_SHOW);
            }
            finally
            {
                // Cleanup runs on both the success and the failure path. The command is cancelled
                // and disposed before the transaction it refers to.
                if (myCommand != null)
                {
                    myCommand.Cancel();
                    myCommand.Dispose();
                    myCommand = null;
                }
                // By this point the transaction has been committed or rolled back, unless Rollback
                // was skipped because the transaction was never created. Disposing it releases the
                // provider's resources.
                if (myTransaction != null)
                {
                    myTransaction.Dispose();
                    myTransaction = null;
                }
            }
        }

        /// <summary>
        /// Aktualisiert die Datenbank auf die Versionsnummer 419
        /// v19.7.2019 Änderungen in Tabelle Docs um die JWS-Rückgabe direkt zu speichern
        /// </summary>
        /// <param name="protocol">Das Protokoll, in welchem die Änderungen<br />
        /// in der Datenbank festgehalten werden sollen</param>
        private void UpdateDatabaseToVersion419(ZallaFen.ProtocolHandler protocol)
        {
            // Same setup pattern as every other version step: transaction and command start null
            // and are filled inside the try.
            IDbTransaction myTransaction = null;
            IDbCommand myCommand = null;

            try
            {
                myTransaction = mclsAppSettings.Connection.BeginTransaction();
                myCommand = mclsAppSettings.Connection.CreateCommand();
                myCommand.Transaction = myTransaction;
                myCommand.Connection = mclsAppSettings.Connection;
                // Preparation again runs on the transaction-bound command before the schema
                // change.
                PrepareDatabaseForUpdate(myCommand);

                // tblDocs gets a JWSResult column with the same Access-versus-others type choice
                // used for the protocol table in version 418. ODBC_Access again receives TEXT.
                if (mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.Access)
                { 
                    myCommand.CommandText = "ALTER TABLE tblDocs ADD JWSResult MEMO NULL";
                }
                else
                { myCommand.CommandText = "ALTER TABLE tblDocs ADD JWSResult TEXT NULL"; }
                ExecuteNonQuery(myCommand, protocol);

                // A single ALTER makes up this version, so commit follows immediately after it.
                myTransaction.Commit();
                ReleaseDatabaseFromUpdate(myCommand);
            }
            catch (Exception ex)
            {
                // A failure rolls back the single ALTER, if the transaction exists.
                if (myTransaction != null) myTransaction.Rollback();
                // Errors are reported through the handler and not propagated.
                mclsAppSettings.ExHandler.HandleException(ex, enuExHandling.EX_HANDLING_PARENT_SHOW);
            }
            finally
            {
                // Command cleanup mirrors the other steps.
                if (myCommand != null)
                {
                    myCommand.Cancel();
                    myCommand.Dispose();
                    myCommand = null;
                }
                // Transaction disposal follows command disposal.
                if (myTransaction != null)
                {
                    myTransaction.Dispose();
                    myTransaction = null;
                }
            }
        }

        /// <summary>
        /// Aktualisiert die Datenbank auf die Versionsnummer 421
        /// v13.8.2019 Änderungen in Tabelle Adress um Angelegt-Datum und Benutzer anzulegen
        /// </summary>
        /// <param name="protocol">Das Protokoll, in welchem die Änderungen<br />
        /// in der Datenbank festgehalten werden sollen</param>
        private void UpdateDatabaseToVersion421(ZallaFen.ProtocolHandler protocol)
        {
            IDbTransaction myTransaction = null;
            IDbCommand myCommand = null;

            try
            {
                // A fresh transaction per version means an error here undoes only the
                // address-table changes of this step.
                myTransaction = mclsAppSettings.Connection.BeginTransaction();
                myCommand = mclsAppSettings.Connection.CreateCommand();
                myCommand.Transaction = myTransaction;
                myCommand.Connection = mclsAppSettings.Connection;
                PrepareDatabaseForUpdate(myCommand);

                // Both address columns are nullable without a default, so existing addresses get
                // NULL for creation date and user.
                myCommand.CommandText = "ALTER TABLE tblAdress ADD DateCreated DATETIME NULL";
                ExecuteNonQuery(myCommand, protocol);

                // UserCreated is limited to six characters. Values written later must fit
                // VARCHAR(6) or the database will reject or truncate them, depending on its
                // settings.
                myCommand.CommandText = "ALTER TABLE tblAdress ADD UserCreated VARCHAR(6) NULL";
                ExecuteNonQuery(myCommand, protocol);

                // Commit after both ALTERs, so either both columns exist or, on a thrown error,
                // neither does.
                myTransaction.Commit();
                ReleaseDatabaseFromUpdate(myCommand);
            }
            catch (Exception ex)
            {
                // Rollback covers both column additions.
                if (myTransaction != null) myTransaction.Rollback();
                mclsAppSettings.ExHandler.HandleException(ex, enuExHandling.EX_HANDLING_PARENT_SHOW);
            }
            finally
            {
                // Cleanup of the command used for both statements.
                if (myCommand != null)
                {
                    myCommand.Cancel();
                    myCommand.Dispose();
                    myCommand = null;
                }
                // Transaction handle released last.
                if (myTransaction != null)
                {
                    myTransaction.Dispose();
                    myTransaction = null;
                }
            }
        }

        /// <summary>
        /// Aktualisiert die Datenbank auf die Versionsnummer 422
        /// v6.9.2019 Änderungen in Tabelle Docs um eine Kasse anzugeben, da der Beleg intern ein Bankvorgang ist
        /// </summary>
        /// <param name="protocol">Das Protokoll, in welchem die Änderungen<br />
        /// in der Datenbank festgehalten werden sollen</param>
        private void UpdateDatabaseToVersion422(ZallaFen.ProtocolHandler protocol)
        {
            IDbTransaction myTransaction = null;
            IDbCommand myCommand = null;

            try
            {
                // This version's transaction wraps a single column addition on tblDocs.
                myTransaction = mclsAppSettings.Connection.BeginTransaction();
                myCommand = mclsAppSettings.Connection.CreateCommand();
                myCommand.Transaction = myTransaction;
                myCommand.Connection = mclsAppSettings.Connection;
                PrepareDatabaseForUpdate(myCommand);

                // IdCashBox on tblDocs defaults to 0, so documents inserted without a cash box
                // carry 0 instead of NULL.
                myCommand.CommandText = "ALTER TABLE tblDocs ADD IdCashBox INT DEFAULT 0";
                ExecuteNonQuery(myCommand, protocol);

                // Commit, then release, exactly as in the other steps.
                myTransaction.Commit();
                ReleaseDatabaseFromUpdate(myCommand);
            }
            catch (Exception ex)
            {
                // Failure undoes the column addition.
                if (myTransaction != null) myTransaction.Rollback();
                mclsAppSettings.ExHandler.HandleException(ex, enuExHandling.EX_HANDLING_PARENT_SHOW);
            }
            finally
            {
                // The command is disposed whether or not the ALTER succeeded.
                if (myCommand != null)
                {
                    myCommand.Cancel();
                    myCommand.Dispose();
                    myCommand = null;
                }
                // Transaction disposal closes out this step.
                if (myTransaction != null)
                {
                    myTransaction.Dispose();
                    myTransaction = null;
                }
            }
        }

        /// <summary>
        /// Aktualisiert die Datenbank auf die Versionsnummer 423
        /// v17.9.2019 Änderungen in Tabelle tblCashBox um die Kasse einer Firma zuzuordnen
        /// </summary>
        /// <param name="protocol">Das Protokoll, in welchem die Änderungen<br />
        /// in der Datenbank festgehalten werden sollen</param>
        private void UpdateDatabaseToVersion423(ZallaFen.ProtocolHandler protocol)
        {
            IDbTransaction myTransaction = null;
            IDbCommand myCommand = null;

            try
            {
                myTransaction = mclsAppSettings.Connection.BeginTransaction();
                myCommand = mclsAppSettings.Connection.CreateCommand();
                myCommand.Transaction = myTransaction;
                myCommand.Connection = mclsAppSettings.Connection;
                PrepareDatabaseForUpdate(myCommand);
                // The new IdCompany column on tblCashBox defaults to 0. This step does not assign
                // cash boxes to companies; it only adds the column.
                myCommand.CommandText = "ALTER TABLE tblCashBox ADD IdCompany INT DEFAULT 0";
                ExecuteNonQuery(myCommand, protocol);

                // Committing makes the new column visible to other connections.
                myTransaction.Commit();
                ReleaseDatabaseFromUpdate(myCommand);
            }
            catch (Exception ex)
            {
                // On error the column addition is rolled back.
                if (myTransaction != null) myTransaction.Rollback();
                mclsAppSettings.ExHandler.HandleException(ex, enuExHandling.EX_HANDLING_PARENT_SHOW);
            }
            finally
            {
                // Same command cleanup as elsewhere.
                if (myCommand != null)
                {
                    myCommand.Cancel();
                    myCommand.Dispose();
                    myCommand = null;
                }
                // Same transaction cleanup as elsewhere.
                if (myTransaction != null)
                {
                    myTransaction.Dispose();
                    myTransaction = null;
                }
            }
        }

        /// <summary>
        /// Aktualisiert die Datenbank auf die Versionsnummer 424
        /// v4.10.2019 Änderungen in Tabelle Artikel und Doc_Details für das Intrastat
        /// </summary>
        /// <param name="protocol">Das Protokoll, in welchem die Änderungen<br />
        /// in der Datenbank festgehalten werden sollen</param>
        private void UpdateDatabaseToVersion424(ZallaFen.ProtocolHandler protocol)
        {
            IDbTransaction myTransaction = null;
            IDbCommand myCommand = null;

            try
            {
                myTransaction = mclsAppSettings.Connection.BeginTransaction();
                myCommand = mclsAppSettings.Connection.CreateCommand();
                myCommand.Transaction = myTransaction;
                myCommand.Connection = mclsAppSettings.Connection;
                PrepareDatabaseForUpdate(myCommand);

                // The same NotForIntrastat flag is added to both the article master table and the
                // document detail table. BIT DEFAULT 0 means rows inserted without it read as
                // false.
                myCommand.CommandText = "ALTER TABLE tblArticles ADD NotForIntrastat BIT DEFAULT 0";
                ExecuteNonQuery(myCommand, protocol);
                // Both ALTERs share the transaction, so a thrown error on the second also undoes
                // the first.
                myCommand.CommandText = "ALTER TABLE tblDocs_Details ADD NotForIntrastat BIT DEFAULT 0";
                ExecuteNonQuery(myCommand, protocol);
                // Commit only after both tables have the flag.
                myTransaction.Commit();
                ReleaseDatabaseFromUpdate(myCommand);
            }
            catch (Exception ex)
            {
                // Rollback spans both tables.
                if (myTransaction != null) myTransaction.Rollback();
                mclsAppSettings.ExHandler.HandleException(ex, enuExHandling.EX_HANDLING_PARENT_SHOW);
            }
            finally
            {
                // Command cleanup.
                if (myCommand != null)
                {
                    myCommand.Cancel();
                    myCommand.Dispose();
                    myCommand = null;
                }
                // Transaction cleanup.
                if (myTransaction != null)
                {
                    myTransaction.Dispose();
                    myTransaction = null;
                }
            }
        }

        /// <summary>
        /// Aktualisiert die Datenbank auf die Versionsnummer 425
        /// v11.10.2019 Änderungen in Tabelle tblCashBox, damit man eine Kasse und Sparkasse hat, diese als aktiv kennzeichnen kann
        /// </summary>
        /// <param name="protocol">Das Protokoll, in welchem die Änderungen<br />
        /// in der Datenbank festgehalten werden sollen</param>
        private void UpdateDatabaseToVersion425(ZallaFen.ProtocolHandler protocol)
        {
            IDbTransaction myTransaction = null;
            IDbCommand myCommand = null;

            try
            {
                myTransaction = mclsAppSettings.Connection.BeginTransaction();
                myCommand = mclsAppSettings.Connection.CreateCommand();
                myCommand.Transaction = myTransaction;
                myCommand.Connection = mclsAppSettings.Connection;
                PrepareDatabaseForUpdate(myCommand);

                // IsActive defaults to 0, so a cash box inserted without it counts as inactive
                // until the flag is set.
                myCommand.CommandText = "ALTER TABLE tblCashBox ADD IsActive BIT DEFAULT 0";
                ExecuteNonQuery(myCommand, protocol);

                // Commit closes the single-statement step.
                myTransaction.Commit();
                ReleaseDatabaseFromUpdate(myCommand);
            }
            catch (Exception ex)
            {
                // Failure undoes the IsActive column.
                if (myTransaction != null) myTransaction.Rollback();
                mclsAppSettings.ExHandler.HandleException(ex, enuExHandling.EX_HANDLING_PARENT_SHOW);
            }
            finally
            {
                // Command disposed on every path.
                if (myCommand != null)
                {
                    myCommand.Cancel();
                    myCommand.Dispose();
                    myCommand = null;
                }
                // Transaction disposed on every path.
                if (myTransaction != null)
                {
                    myTransaction.Dispose();
                    myTransaction = null;
                }
            }
        }

        /// <summary>
        /// Aktualisiert die Datenbank auf die Versionsnummer 426
        /// v21.10.2019 Änderungen in tblDocs für Wiederholungen und Vorlagen für Auftrag/Kundendienstauftrag/Rechnung anlegen
        /// </summary>
        /// <param name="protocol">Das Protokoll, in welchem die Änderungen<br />
        /// in der Datenbank festgehalten werden sollen</param>
        private void UpdateDatabaseToVersion426(ZallaFen.ProtocolHandler protocol)
        {
            IDbTransaction myTransaction = null;
            IDbCommand myCommand = null;

            try
            {
                myTransaction = mclsAppSettings.Connection.BeginTransaction();
                myCommand = mclsAppSettings.Connection.CreateCommand();
                myCommand.Transaction = myTransaction;
                myCommand.Connection = mclsAppSettings.Connection;
                PrepareDatabaseForUpdate(myCommand);

                // RecurrenceInfo holds at most 50 characters of recurrence description per
                // document.
                myCommand.CommandText = "ALTER TABLE tblDocs ADD RecurrenceInfo VARCHAR(50) NULL";
                ExecuteNonQuery(myCommand, protocol);

                // LastRecurrenceDate is nullable, so documents with no recurrence run leave it
                // NULL.
                myCommand.CommandText = "ALTER TABLE tblDocs ADD LastRecurrenceDate DATETIME NULL";
                ExecuteNonQuery(myCommand, protocol);

                // Document type 85 is inserted as a template for orders. CSqlBool renders true as
                // the boolean literal of the current database type, so the same statement works
                // across dialects.
                myCommand.CommandText = "INSERT INTO tblDocs_Types (ID, TemplateType, DocText, ShowInDocsIds) VALUES (85, 'order', 'Vorlage Auftrag', " + CSqlBool(true, mclsAppSettings.DatabaseType) + ")";
                ExecuteNonQuery(myCommand, protocol);

                // Document type 86 is the service-order template, with the same flag rendering.
                myCommand.CommandText = "INSERT INTO tblDocs_Types (ID, TemplateType, DocText, ShowInDocsIds) VALUES (86, 'srv_order', 'Vorlage Kundendienstauftrag', " + CSqlBool(true, mclsAppSettings.DatabaseType) + ")";
                ExecuteNonQuery(myCommand, protocol);

                // Document type 87 is the invoice template. These IDs are fixed and must match the
                // mapping in the loop below. If any of 85 to 87 already exists and ID is unique in
                // that table, the insert fails and the whole version rolls back.
                myCommand.CommandText = "INSERT INTO tblDocs_Types (ID, TemplateType, DocText, ShowInDocsIds) VALUES (87, 'invoice', 'Vorlage Rechnung', " + CSqlBool(true, mclsAppSettings.DatabaseType) + ")";
                ExecuteNonQuery(myCommand, protocol);

                // Reads the numbering rows of document types 15, 20 and 30 for every company. Each
                // row becomes the source for one numbering row of the matching template type.
                string mySql = "SELECT IdCompany, IdDocType, NextDocId, Increment, DocPath, Template, AllowWYSIWYGMode FROM tblDocs_Ids WHERE IdDocType IN (15, 20, 30)";
                // The adapter is created with the open transaction. A read on a connection with a
                // pending transaction must enlist in it, and it then also sees rows inserted
                // earlier in this step.
                IDbDataAdapter tempAdapter = (IDbDataAdapter)SDDBConnection.GetAdapter(mclsAppSettings.Connection, myTransaction, mySql);
                DataSet mcnnDataSetVorlagen = new DataSet();
                // Fill loads every matching row into the data set; with no matching rows the table
                // is empty and the loop below does nothing.
                tempAdapter.Fill(mcnnDataSetVorlagen);
                // The loop works on a copy of the first result table, so later changes to the data
                // set do not affect the rows being iterated.
                DataTable tmpVorlagen = mcnnDataSetVorlagen.Tables[0].Copy();
                string myV = "";

                // One pass per source numbering row. mySql and myV are reset at the top of each
                // pass so that nothing from the previous row leaks into the next insert.
                for (int i = 0; i < tmpVorlagen.Rows.Count; i++)
                {
                    mySql = "";
                    myV = "";
                    // Maps each source type to its template type: 15 to 85, 20 to 86, 30 to 87.
                    // Any other value leaves myV empty, and the row is skipped by the check below.
                    switch (CInt(tmpVorlagen.Rows[i]["IdDocType"]))
                    {
                        case 15: myV = "85"; break;
                        case 20: myV = "86"; break;
                        case 30: myV = "87"; break;
                    }
                    // Only rows with a mapped template type produce an insert. Because the SELECT
                    // already filters on these three types, every loaded row passes.
                    if (!string.IsNullOrEmpty(myV))
                    {
                        // The new row keeps the source's company, Template and AllowWYSIWYGMode,
                        // but always starts at NextDocId 1000 with Increment 1 and the path
                        // {AppPath}\Docs\. For example, a source row with IdCompany 3, IdDocType
                        // 20, a template value and AllowWYSIWYGMode true becomes a row with 3, 86,
                        // 1000, 1, that path, the same template and true rendered as a literal.
                        // NextDocId, Increment and DocPath of the source are selected but not
                        // used.
                        mySql = "INSERT INTO tblDocs_Ids (IdCompany, IdDocType, NextDocId, Increment, DocPath, Template, AllowWYSIWYGMode) " +
                                                   "VALUES (" + CString(tmpVorlagen.Rows[i]["IdCompany"]) + ", " + myV + ", 1000, 1, " + CSqlPathString(@"{AppPath}\Docs\", mclsAppSettings.DatabaseType) + ", " + CSqlString(tmpVorlagen.Rows[i]["Template"], mclsAppSettings.DatabaseType) + ", " + CSqlBool(tmpVorlagen.Rows[i]["AllowWYSIWYGMode"], mclsAppSettings.DatabaseType) + ")";
                        // The same command runs each generated insert, so every insert belongs to
                        // this step's transaction.
                        myCommand.CommandText = mySql;
                        ExecuteNonQuery(myCommand, protocol);
                    }
                }
                // The data set is disposed once all inserts are issued. The copied table is not
                // used afterwards.
                mcnnDataSetVorlagen.Dispose();


                // Commit covers the two new tblDocs columns, the three template types and every
                // numbering row created in the loop.
                myTransaction.Commit();
                ReleaseDatabaseFromUpdate(myCommand);
            }
            catch (Exception ex)
            {
                // A failure anywhere in the step, including inside the loop, rolls back all of its
                // inserts and column additions.
                if (myTransaction != null) myTransaction.Rollback();
                mclsAppSettings.ExHandler.HandleException(ex, enuExHandling.EX_HANDLING_PARENT_SHOW);
            }
            finally
            {
                // Command cleanup after the loop.
                if (myCommand != null)
                {
                    myCommand.Cancel();
                    myCommand.Dispose();
                    myCommand = null;
                }
                // Transaction cleanup after the loop.
                if (myTransaction != null)
                {
                    myTransaction.Dispose();
                    myTransaction = null;
                }
            }
        }

        /// <summary>
        /// Aktualisiert die Datenbank auf die Versionsnummer 427
        /// v26.10.2019 Änderungen an der Tablle tblDocs für die Wiederholung zum Auftrag/Rechnung
        /// </summary>
        /// <param name="protocol">Das Protokoll, in welchem die Änderungen<br />
        /// in der Datenbank festgehalten werden sollen</param>
        private void UpdateDatabaseToVersion427(ZallaFen.ProtocolHandler protocol)
        {
            IDbTransaction myTransaction = null;
            IDbCommand myCommand = null;

            try
            {
                myTransaction = mclsAppSettings.Connection.BeginTransaction();
                myCommand = mclsAppSettings.Connection.CreateCommand();
                myCommand.Transaction = myTransaction;
                myCommand.Connection = mclsAppSettings.Connection;
                PrepareDatabaseForUpdate(myCommand);

                // tblDocs_Recurrences is created per dialect in the same way as the protocol table
                // in version 418. Here the ID columns default to NULL rather than 0.
                switch (mclsAppSettings.DatabaseType)
                {
                    case ZallaFen.DataHandler.SupportedDatabases.SQLServer:
                    case ZallaFen.DataHandler.SupportedDatabases.ODBC_SQLServer:
                    case ZallaFen.DataHandler.SupportedDatabases.ODBC_Access:
                    case ZallaFen.DataHandler.SupportedDatabases.Access:
                        // Each row pairs a source document (company, type, id) and a planned date
                        // with the document that the recurrence produced, stored in the
                        // Recurrence-prefixed columns.
                        myCommand.CommandText = "CREATE TABLE tblDocs_Recurrences (IdAuto INT IDENTITY PRIMARY KEY," +
                                                "IdCompany INT DEFAULT NULL, IdDocType INT DEFAULT NULL, IdDoc INT DEFAULT NULL, " +
                                                "PlanedDate DATETIME NULL," +
                                                "RecurrenceIdCompany INT DEFAULT NULL, RecurrenceIdDocType INT DEFAULT NULL, RecurrenceIdDoc INT DEFAULT NULL)";
                        ExecuteNonQuery(myCommand, protocol);
                        break;
                    case ZallaFen.DataHandler.SupportedDatabases.MySql:
                        // The MySQL variant differs only in AUTO_INCREMENT and ENGINE=InnoDB.
                        myCommand.CommandText = "CREATE TABLE tblDocs_Recurrences (IdAuto INT AUTO_INCREMENT PRIMARY KEY," +
                                                "IdCompany INT DEFAULT NULL, IdDocType INT DEFAULT NULL, IdDoc INT DEFAULT NULL, " +
                                                "PlanedDate DATETIME NULL," +
                                                "RecurrenceIdCompany INT DEFAULT NULL, RecurrenceIdDocType INT DEFAULT NULL, RecurrenceIdDoc INT DEFAULT NULL) ENGINE=InnoDB";
                        ExecuteNonQuery(myCommand, protocol);
                        break;
                }

                // GeneratedOn is added after creation. It is nullable, so a planned recurrence
                // that has not produced a document yet can leave it empty.
                myCommand.CommandText = "ALTER TABLE tblDocs_Recurrences ADD GeneratedOn DATETIME NULL";
                ExecuteNonQuery(myCommand, protocol);

                // GeneratedIdClerk holds up to 15 characters, the same width as IdClerk in the
                // protocol table.
                myCommand.CommandText = "ALTER TABLE tblDocs_Recurrences ADD GeneratedIdClerk VARCHAR(15) NULL";
                ExecuteNonQuery(myCommand, protocol);

                // Commit only once the table and both added columns exist.
                myTransaction.Commit();
                ReleaseDatabaseFromUpdate(myCommand);
            }
            catch (Exception ex)
            {
                // Rollback on any failure in creation or alteration.
                if (myTransaction != null) myTransaction.Rollback();
                mclsAppSettings.ExHandler.HandleException(ex, enuExHandling.EX_HANDLING_PARENT_SHOW);
            }
            finally
            {
                // Command cleanup.
                if (myCommand != null)
                {
                    myCommand.Cancel();
                    myCommand.Dispose();
                    myCommand = null;
                }
                // Transaction cleanup.
                if (myTransaction != null)
                {
                    myTransaction.Dispose();
                    myTransaction = null;
                }
            }
        }

        /// <summary>
        /// Aktualisiert die Datenbank auf die Versionsnummer 428
        /// v28.10.2019 Änderungen an der Tablle tblAdress
        /// </summary>
        /// <param name="protocol">Das Protokoll, in welchem die Änderungen<br />
        /// in der Datenbank festgehalten werden sollen</param>
        private void UpdateDatabaseToVersion428(ZallaFen.ProtocolHandler protocol)
        {
            IDbTransaction myTransaction = null;
            IDbCommand myCommand = null;

            try
            {
                myTransaction = mclsAppSettings.Connection.BeginTransaction();
                myCommand = mclsAppSettings.Connection.CreateCommand();
                myCommand.Transaction = myTransaction;
                myCommand.Connection = mclsAppSettings.Connection;
                PrepareDatabaseForUpdate(myCommand);

                // The internal notice on addresses is long text: MEMO on Access, TEXT on every
                // other type.
                if (mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.Access)
                { myCommand.CommandText = "ALTER TABLE tblAdress ADD NoticeInternal MEMO NULL"; }
                else
                { myCommand.CommandText = "ALTER TABLE tblAdress ADD NoticeInternal TEXT NULL"; }
                ExecuteNonQuery(myCommand, protocol);

                // PlusMinusPercent2 is added to document details and, in the next statement, to
                // article movements, with the same type and default.
                myCommand.CommandText = "ALTER TABLE tblDocs_Details ADD PlusMinusPercent2 REAL DEFAULT 0";
                ExecuteNonQuery(myCommand, protocol);

                myCommand.CommandText = "ALTER TABLE tblArticles_Movements ADD PlusMinusPercent2 REAL DEFAULT 0";
                ExecuteNonQuery(myCommand, protocol);

                // The explicit UPDATE sets existing rows to 0. On SQL Server, adding a nullable
                // column with a DEFAULT leaves existing rows NULL unless WITH VALUES is given, so
                // this brings every database type to the same state.
                myCommand.CommandText = "UPDATE tblArticles_Movements SET PlusMinusPercent2 = 0";
                ExecuteNonQuery(myCommand, protocol);

                // The same backfill runs for document details. Both UPDATEs must come after the
                // ALTERs that add the column.
                myCommand.CommandText = "UPDATE tblDocs_Details SET PlusMinusPercent2 = 0";
                ExecuteNonQuery(myCommand, protocol);

                // Commit after the columns exist and are filled.
                myTransaction.Commit();
                ReleaseDatabaseFromUpdate(myCommand);
            }
            catch (Exception ex)
            {
                // Rollback undoes both the columns and the backfill.
                if (myTransaction != null) myTransaction.Rollback();
                mclsAppSettings.ExHandler.HandleException(ex, enuExHandling.EX_HANDLING_PARENT_SHOW);
            }
            finally
            {
                // Command cleanup.
                if (myCommand != null)
                {
                    myCommand.Cancel();
                    myCommand.Dispose();
                    myCommand = null;
                }
                // Transaction cleanup.
                if (myTransaction != null)
                {
                    myTransaction.Dispose();
                    myTransaction = null;
                }
            }
        }

        /// <summary>
        /// Aktualisiert die Datenbank auf die Versionsnummer 429
        /// v24.11.2019 Änderungen an der Tablle tblDocs, die Quellfirma bei übernommenen Belegen setzen
        /// </summary>
        /// <param name="protocol">Das Protokoll, in welchem die Änderungen<br />
        /// in der Datenbank festgehalten werden sollen</param>
        private void UpdateDatabaseToVersion429(ZallaFen.ProtocolHandler protocol)
        {
            IDbTransaction myTransaction = null;
            IDbCommand myCommand = null;

            try
            {
                myTransaction = mclsAppSettings.Connection.BeginTransaction();
                myCommand = mclsAppSettings.Connection.CreateCommand();
                myCommand.Transaction = myTransaction;
                myCommand.Connection = mclsAppSettings.Connection;
                PrepareDatabaseForUpdate(myCommand);

                // For documents that were taken over from another document (SourceIdDocType
                // greater than 0) but still have SourceIdCompany 0, the document's own company is
                // copied in. For example, IdCompany 2, SourceIdDocType 15 and SourceIdCompany 0
                // becomes SourceIdCompany 2. Rows with SourceIdDocType 0 or NULL, or with
                // SourceIdCompany already set or NULL, are left unchanged, because NULL fails both
                // comparisons.
                myCommand.CommandText = "UPDATE tblDocs SET SourceIdCompany = IdCompany WHERE SourceIdDocType > 0 AND SourceIdCompany = 0";
                ExecuteNonQuery(myCommand, protocol);

                // The backfill commits as its own step. Running it a second time changes nothing,
                // because updated rows no longer match SourceIdCompany = 0.
                myTransaction.Commit();
                ReleaseDatabaseFromUpdate(myCommand);
            }
            catch (Exception ex)
            {
                // Rollback restores the rows if the UPDATE throws.
                if (myTransaction != null) myTransaction.Rollback();
                mclsAppSettings.ExHandler.HandleException(ex, enuExHandling.EX_HANDLING_PARENT_SHOW);
            }
            finally
            {
                // Command cleanup.
                if (myCommand != null)
                {
                    myCommand.Cancel();
                    myCommand.Dispose();
                    myCommand = null;
                }
                // Transaction cleanup.
                if (myTransaction != null)
                {
                    myTransaction.Dispose();
                    myTransaction = null;
                }
            }
        }

        /// <summary>
        /// Aktualisiert die Datenbank auf die Versionsnummer 4210
        /// Änderungen an der Tablle tblDocs_Details für ein abweichendes Lieferdatum
        /// </summary>
        /// <param name="protocol">Das Protokoll, in welchem die Änderungen<br />
        /// in der Datenbank festgehalten werden sollen</param>
        private void UpdateDatabaseToVersion4210(ZallaFen.ProtocolHandler protocol)
        {
            IDbTransaction myTransaction = null;
            IDbCommand myCommand = null;

            try
            {
                myTransaction = mclsAppSettings.Connection.BeginTransaction();
                myCommand = mclsAppSettings.Connection.CreateCommand();
                myCommand.Transaction = myTransaction;
                myCommand.Connection = mclsAppSettings.Connection;
                PrepareDatabaseForUpdate(myCommand);

                // DeviantDeliveryDate is nullable with no default, so existing detail lines keep
                // no deviating date.
                myCommand.CommandText = "ALTER TABLE tblDocs_Details ADD DeviantDeliveryDate DATETIME NULL";
                ExecuteNonQuery(myCommand, protocol);

                // Commit the single column addition.
                myTransaction.Commit();
                ReleaseDatabaseFromUpdate(myCommand);
            }
            catch (Exception ex)
            {
                // Rollback on failure.
                if (myTransaction != null) myTransaction.Rollback();
                mclsAppSettings.ExHandler.HandleException(ex, enuExHandling.EX_HANDLING_PARENT_SHOW);
            }
            finally
            {
                // Command cleanup.
                if (myCommand != null)
                {
                    myCommand.Cancel();
                    myCommand.Dispose();
                    myCommand = null;
                }
                // Transaction cleanup.
                if (myTransaction != null)
                {
                    myTransaction.Dispose();
                    myTransaction = null;
                }
            }
        }

        /// <summary>
        /// Aktualisiert die Datenbank auf die Versionsnummer 4212
        /// v29.11.2019 Änderungen an der Tablle tblPrivacy_Relations um den Verarbeitungsvertrag zu protokollieren
        /// </summary>
        /// <param name="protocol">Das Protokoll, in welchem die Änderungen<br />
        /// in der Datenbank festgehalten werden sollen</param>
        private void UpdateDatabaseToVersion4212(ZallaFen.ProtocolHandler protocol)
        {
            IDbTransaction myTransaction = null;
            IDbCommand myCommand = null;

            try
            {
                myTransaction = mclsAppSettings.Connection.BeginTransaction();
                myCommand = mclsAppSettings.Connection.CreateCommand();
                myCommand.Transaction = myTransaction;
                myCommand.Connection = mclsAppSettings.Connection;
                PrepareDatabaseForUpdate(myCommand);

                // The first of two tables in this step, created per dialect. The ID columns
                // default to NULL, while the BIT flags and TimeForDeleting default to 0.
                switch (mclsAppSettings.DatabaseType)
                {
                    case ZallaFen.DataHandler.SupportedDatabases.SQLServer:
                    case ZallaFen.DataHandler.SupportedDatabases.ODBC_SQLServer:
                    case ZallaFen.DataHandler.SupportedDatabases.ODBC_Access:
                    case ZallaFen.DataHandler.SupportedDatabases.Access:
                        // Employee and address references are VARCHAR(15), matching the width of
                        // other identifier columns in this file. LastUser is VARCHAR(6), like
                        // UserCreated on addresses.
                        myCommand.CommandText = "CREATE TABLE tblPrivacy_Relations (IdAuto INT IDENTITY PRIMARY KEY," +
                                                "IdCompany INT DEFAULT NULL, ID INT DEFAULT NULL, StartDate DATETIME NULL, EndDate DATETIME NULL," +
                                                "DescriptionLine1 VARCHAR(250) NULL, DescriptionLine2 VARCHAR(250) NULL, IdAdress VARCHAR(15) NULL," +
                                                "IdContact INT DEFAULT NULL, ContactDescription VARCHAR(250) NULL, IdContact2 INT DEFAULT NULL, Contact2Description VARCHAR(250) NULL, IdEmployee VARCHAR(15) NULL, IdEmployee2 VARCHAR(15) NULL," +
                                                "TypeOfContract INT DEFAULT NULL, HasSensibleDatas BIT DEFAULT 0, TimeForDeleting REAL DEFAULT 0," +
                                                "IsTransmittedOutsideEU BIT DEFAULT 0, IdAdressTransmitted VARCHAR(15) NULL, Version VARCHAR(25) NULL," +
                                                "IdParent INT DEFAULT NULL, LastUser VARCHAR(6) NULL, LastUpdated DATETIME NULL)";
                        ExecuteNonQuery(myCommand, protocol);
                        break;
                    case ZallaFen.DataHandler.SupportedDatabases.MySql:
                        // The MySQL version has the same column list, with AUTO_INCREMENT and
                        // ENGINE=InnoDB.
                        myCommand.CommandText = "CREATE TABLE tblPrivacy_Relations (IdAuto INT AUTO_INCREMENT PRIMARY KEY," +
                                                "IdCompany INT DEFAULT NULL, ID INT DEFAULT NULL, StartDate DATETIME NULL, EndDate DATETIME NULL," +
                                                "DescriptionLine1 VARCHAR(250) NULL, DescriptionLine2 VARCHAR(250) NULL, IdAdress VARCHAR(15) NULL," +
                                                 "IdContact INT DEFAULT NULL, ContactDescription VARCHAR(250) NULL, IdContact2 INT DEFAULT NULL, Contact2Description VARCHAR(250) NULL, IdEmployee VARCHAR(15) NULL, IdEmployee2 VARCHAR(15) NULL," +
                                                "TypeOfContract INT DEFAULT NULL, HasSensibleDatas BIT DEFAULT 0, TimeForDeleting REAL DEFAULT 0," +
                                                "IsTransmittedOutsideEU BIT DEFAULT 0, IdAdressTransmitted VARCHAR(15) NULL, Version VARCHAR(25) NULL," +
                                                "IdParent INT DEFAULT NULL, LastUser VARCHAR(6) NULL, LastUpdated DATETIME NULL) ENGINE=InnoDB";
                        ExecuteNonQuery(myCommand, protocol);
                        break;
                }

                // The four long-text columns are added after creation, in the same dialect split
                // as elsewhere: MEMO only for Access.
                if (mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.Access)
                { 
                    myCommand.CommandText = "ALTER TABLE tblPrivacy_Relations ADD Notice MEMO NULL";
                    ExecuteNonQuery(myCommand, protocol);

                    myCommand.CommandText = "ALTER TABLE tblPrivacy_Relations ADD DeleteNotice MEMO NULL";
                    ExecuteNonQuery(myCommand, protocol);

                    myCommand.CommandText = "ALTER TABLE tblPrivacy_Relations ADD InvolvedPersonsDescription MEMO NULL";
                    ExecuteNonQuery(myCommand, protocol);

                    myCommand.CommandText = "ALTER TABLE tblPrivacy_Relations ADD ReasonText MEMO NULL";
                    ExecuteNonQuery(myCommand, protocol);
                }
                else
                {
                    // The TEXT variants of the same four columns, in the same order, for every
                    // non-Access database type.
                    myCommand.CommandText = "ALTER TABLE tblPrivacy_Relations ADD Notice TEXT NULL";
                    ExecuteNonQuery(myCommand, protocol);

                    myCommand.CommandText = "ALTER TABLE tblPrivacy_Relations ADD DeleteNotice TEXT NULL";
                    ExecuteNonQuery(myCommand, protocol);

                    myCommand.CommandText = "ALTER TABLE tblPrivacy_Relations ADD InvolvedPersonsDescription TEXT NULL";
                    ExecuteNonQuery(myCommand, protocol);

                    myCommand.CommandText = "ALTER TABLE tblPrivacy_Relations ADD ReasonText TEXT NULL";
                    ExecuteNonQuery(myCommand, protocol);
                }


                // The second table is created only after tblPrivacy_Relations is complete, still
                // inside the same transaction.
                switch (mclsAppSettings.DatabaseType)
                {
                    case ZallaFen.DataHandler.SupportedDatabases.SQLServer:
                    case ZallaFen.DataHandler.SupportedDatabases.ODBC_SQLServer:
                    case ZallaFen.DataHandler.SupportedDatabases.ODBC_Access:
                    case ZallaFen.DataHandler.SupportedDatabases.Access:
                        // tblPrivacy_Documentation records working entries with a date, an
                        // employee and a booking type number.
                        myCommand.CommandText = "CREATE TABLE tblPrivacy_Documentation (IdAuto INT IDENTITY PRIMARY KEY," +
                                                "IdAutoPrivacy INT DEFAULT NULL, WorkingDate DATETIME NULL, IdEmployee VARCHAR(15) NULL, IdTypeOfBooking INT DEFAULT NULL)";
                        ExecuteNonQuery(myCommand, protocol);
                        break;
                    case ZallaFen.DataHandler.SupportedDatabases.MySql:
                        // The MySQL variant of the documentation table.
                        myCommand.CommandText = "CREATE TABLE tblPrivacy_Documentation (IdAuto INT AUTO_INCREMENT PRIMARY KEY," +
                                                "IdAutoPrivacy INT DEFAULT NULL, WorkingDate DATETIME NULL, IdEmployee VARCHAR(15) NULL, IdTypeOfBooking INT DEFAULT NULL) ENGINE=InnoDB";
                        ExecuteNonQuery(myCommand, protocol);
                        break;
                }

                // WorkingDescription is the only long-text column of the documentation table, and
                // it is added after creation.
                if (mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.Access)
                { myCommand.CommandText = "ALTER TABLE tblPrivacy_Documentation ADD WorkingDescription MEMO NULL"; }
                else
                { myCommand.CommandText = "ALTER TABLE tblPrivacy_Documentation ADD WorkingDescription TEXT NULL"; }
                ExecuteNonQuery(myCommand, protocol);

                // One commit covers both privacy tables and all of their added columns.
                myTransaction.Commit();
                ReleaseDatabaseFromUpdate(myCommand);
            }
            catch (Exception ex)
            {
                // Rollback applies to everything executed in this step.
                if (myTransaction != null) myTransaction.Rollback();
                mclsAppSettings.ExHandler.HandleException(ex, enuExHandling.EX_HANDLING_PARENT_SHOW);
            }
            finally
            {
                // Command cleanup.
                if (myCommand != null)
                {
                    myCommand.Cancel();
                    myCommand.Dispose();
                    myCommand = null;
                }
                // Transaction cleanup.
                if (myTransaction != null)
                {
                    myTransaction.Dispose();
                    myTransaction = null;
                }
            }
        }

        /// <summary>
        /// Aktualisiert die Datenbank auf die Versionsnummer 4213
        /// v30.11.2019 Anlegen der Tablle tblPrivacy_DataTypes für die Datenarten der Verarbeitungsverträge
        /// </summary>
        /// <param name="protocol">Das Protokoll, in welchem die Änderungen<br />
        /// in der Datenbank festgehalten werden sollen</param>
        private void UpdateDatabaseToVersion4213(ZallaFen.ProtocolHandler protocol)
        {
            IDbTransaction myTransaction = null;
            IDbCommand myCommand = null;

            try
            {
                myTransaction = mclsAppSettings.Connection.BeginTransaction();
                myCommand = mclsAppSettings.Connection.CreateCommand();
                myCommand.Transaction = myTransaction;
                myCommand.Connection = mclsAppSettings.Connection;
                PrepareDatabaseForUpdate(myCommand);

                // tblPrivacy_DataTypes is created per dialect. Fieldname holds up to 200
                // characters per row.
                switch (mclsAppSettings.DatabaseType)
                {
                    case ZallaFen.DataHandler.SupportedDatabases.SQLServer:
                    case ZallaFen.DataHandler.SupportedDatabases.ODBC_SQLServer:
                    case ZallaFen.DataHandler.SupportedDatabases.ODBC_Access:
                    case ZallaFen.DataHandler.SupportedDatabases.Access:
                        // The base columns are integer references defaulting to NULL, plus the
                        // field name.
                        myCommand.CommandText = "CREATE TABLE tblPrivacy_DataTypes (IdAuto INT IDENTITY PRIMARY KEY," +
                                                "IdAutoPrivacy INT DEFAULT NULL, IdPrivacyPerson INT DEFAULT NULL, Fieldname VARCHAR(200) NULL)";
                        ExecuteNonQuery(myCommand, protocol);
                        break;
                    case ZallaFen.DataHandler.SupportedDatabases.MySql:
                        // The MySQL variant uses AUTO_INCREMENT and InnoDB.
                        myCommand.CommandText = "CREATE TABLE tblPrivacy_DataTypes (IdAuto INT AUTO_INCREMENT PRIMARY KEY," +
                                                "IdAutoPrivacy INT DEFAULT NULL, IdPrivacyPerson INT DEFAULT NULL, Fieldname VARCHAR(200) NULL) ENGINE=InnoDB";
                        ExecuteNonQuery(myCommand, protocol);
                        break;
                }

                // LegalBase is long text, typed by the same Access-only MEMO rule.
                if (mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.Access)
                {
                    myCommand.CommandText = "ALTER TABLE tblPrivacy_DataTypes ADD LegalBase MEMO NULL";
                }
                else
                { myCommand.CommandText = "ALTER TABLE tblPrivacy_DataTypes ADD LegalBase TEXT NULL"; }
                ExecuteNonQuery(myCommand, protocol);

                // Description follows the same rule. It is decided separately, but for every
                // database type it gets the same type as LegalBase.
                if (mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.Access)
                { 
                    myCommand.CommandText = "ALTER TABLE tblPrivacy_DataTypes ADD Description MEMO NULL"; 
                }
                else
                { myCommand.CommandText = "ALTER TABLE tblPrivacy_DataTypes ADD Description TEXT NULL"; }
                ExecuteNonQuery(myCommand, protocol);

                // Commit after the table and both long-text columns exist.
                myTransaction.Commit();
                ReleaseDatabaseFromUpdate(myCommand);
            }
            catch (Exception ex)
            {
                // Rollback undoes table creation and both column additions.
                if (myTransaction != null) myTransaction.Rollback();
                mclsAppSettings.ExHandler.HandleException(ex, enuExHandling.EX_HANDLING_PARENT_SHOW);
            }
            finally
            {
                // Command cleanup.
                if (myCommand != null)
                {
                    myCommand.Cancel();
                    myCommand.Dispose();
                    myCommand = null;
                }
                // Transaction cleanup.
                if (myTransaction != null)
                {
                    myTransaction.Dispose();
                    myTransaction = null;
                }
            }
        }
        #endregion
    }
}
