/*
 * Applies a series of schema and data migrations to the database behind
 * mclsAppSettings.Connection, one private method per step, from UpdateDatabaseToVersion449 through
 * UpdateDatabaseToVersion521. Every method has the same shape: it opens a transaction on the
 * shared connection, creates one command bound to it, calls PrepareDatabaseForUpdate, runs its
 * statements through ExecuteNonQuery with the caller's ProtocolHandler, commits, and then calls
 * ReleaseDatabaseFromUpdate. On any exception the transaction is rolled back, the error is shown
 * through ExHandler, and the method returns normally without rethrowing. Several steps emit
 * different SQL depending on mclsAppSettings.DatabaseType. At least one step reads a column that
 * an earlier step adds, so the steps have to run in ascending order.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenlaVik.SQLParser;
using DevExpress.Utils;
using ZallaFen.AppHandler;
using ZallaFen;
using ZallaFen.DBConnection;
using ZallaFen.DatabaseTransferWizards;
 
namespace ZenlaVik
{
    public partial class Welcome
    {

        /// <summary>
        /// Inserts three DMSSTATE rows into tblConstants, with Nr 0, 1 and 2 and IDs DMSSTATE_0000
        /// to DMSSTATE_0002. It then sets IdState to 0 and Version to '1.0' on existing
        /// tblFileAttachments rows, so each updated attachment refers to the Nr 0 constant. All
        /// four statements run in one transaction. If any insert fails, for example because the ID
        /// already exists and the table rejects duplicates, none of the rows from this step are
        /// kept.
        /// </summary>
        private void UpdateDatabaseToVersion449(ZallaFen.ProtocolHandler protocol)
        {

            // Both objects are declared outside the try so that catch and finally can test them.
            // Either can still be null if BeginTransaction or CreateCommand throws.
            IDbTransaction Trans = null;
            IDbCommand Cmd = null;

            try
            {

                // The transaction is opened before the command is created, and the command is tied
                // to it. ADO.NET providers generally reject a command on a connection with a
                // pending transaction unless the command carries that transaction.
                Trans = mclsAppSettings.Connection.BeginTransaction();
                Cmd = mclsAppSettings.Connection.CreateCommand();
                Cmd.Transaction = Trans;
                Cmd.Connection = mclsAppSettings.Connection;

                // Runs on this command, and so inside the transaction, before any migration
                // statement.
                PrepareDatabaseForUpdate(Cmd);

                // Only the Grouping column name goes through EscapeSqlField with mDatabaseType, so
                // it is quoted in the current dialect. The other column names are written
                // unquoted.
                Cmd.CommandText = "INSERT INTO tblConstants (ID, " + DataHandler.EscapeSqlField("Grouping", mclsAppSettings.mDatabaseType) + ", Nr, Lettering) VALUES ('DMSSTATE_0000', 'DMSSTATE', 0, 'Aktiv')";
                ExecuteNonQuery(Cmd, protocol);

                Cmd.CommandText = "INSERT INTO tblConstants (ID, " + DataHandler.EscapeSqlField("Grouping", mclsAppSettings.mDatabaseType) + ", Nr, Lettering) VALUES ('DMSSTATE_0001', 'DMSSTATE', 1, 'In Bearbeitung')";
                ExecuteNonQuery(Cmd, protocol);

                Cmd.CommandText = "INSERT INTO tblConstants (ID, " + DataHandler.EscapeSqlField("Grouping", mclsAppSettings.mDatabaseType) + ", Nr, Lettering) VALUES ('DMSSTATE_0002', 'DMSSTATE', 2, 'Gesperrt')";
                ExecuteNonQuery(Cmd, protocol);

                // The WHERE clause limits the update to rows whose IdAuto is not 0. Rows whose
                // IdAuto is NULL are skipped too, because NULL <> 0 does not evaluate to true in
                // SQL.
                Cmd.CommandText = "UPDATE tblFileAttachments Set IdState=0, Version='1.0' WHERE IdAuto <> 0";

                ExecuteNonQuery(Cmd, protocol);

                // Commit is reached only after every statement has succeeded.
                // ReleaseDatabaseFromUpdate follows it, so it is called only on the success path.
                Trans.Commit();

                ReleaseDatabaseFromUpdate(Cmd);
            }
            catch (Exception ex)
            {
                // Trans is null only when BeginTransaction itself threw, in which case there is
                // nothing to roll back. The exception is then shown as a message and not rethrown,
                // so the caller continues as after a success.
                if (Trans != null) { Trans.Rollback(); }
                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.ShowMessage);
            }

            finally
            {
                // Runs on both the success and the failure path. The command is released first,
                // then the transaction, which by now has been committed or rolled back.
                if ((Cmd != null))
                {
                    Cmd.Cancel();
                    Cmd.Dispose();
                    Cmd = null;
                }
                if ((Trans != null))
                {
                    // Disposing the transaction after Commit or Rollback only releases the
                    // transaction object.
                    Trans.Dispose();
                    Trans = null;
                }
            }
        }

        /// <summary>
        /// Adds two nullable text columns to tblFileAttachments: LockedUser with up to 6 characters
        /// and LockID with up to 50. Existing rows get NULL in both, and both columns are committed
        /// in the same transaction.
        /// </summary>
        private void UpdateDatabaseToVersion4410(ZallaFen.ProtocolHandler protocol)
        {

            IDbTransaction Trans = null;
            IDbCommand Cmd = null;

            try
            {

                Trans = mclsAppSettings.Connection.BeginTransaction();
                Cmd = mclsAppSettings.Connection.CreateCommand();
                Cmd.Transaction = Trans;
                Cmd.Connection = mclsAppSettings.Connection;

                PrepareDatabaseForUpdate(Cmd);

                Cmd.CommandText = "ALTER TABLE tblFileAttachments ADD LockedUser VARCHAR(6) NULL";
                ExecuteNonQuery(Cmd, protocol);

                Cmd.CommandText = "ALTER TABLE tblFileAttachments ADD LockID VARCHAR(50) NULL";
                ExecuteNonQuery(Cmd, protocol);

                Trans.Commit();

                ReleaseDatabaseFromUpdate(Cmd);
            }
            catch (Exception ex)
            {
                if (Trans != null) { Trans.Rollback(); }
                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.ShowMessage);
            }

            finally
            {
                if ((Cmd != null))
                {
                    Cmd.Cancel();
                    Cmd.Dispose();
                    Cmd = null;
                }
                if ((Trans != null))
                {
                    Trans.Dispose();
                    Trans = null;
                }
            }
        }

        /// <summary>
        /// Adds the PartInvoiceSumFromPayments bit column to tblDocs. UpdateDatabaseToVersion517
        /// uses this column in IX_tblDocs_Vat_DocDate_Subject on SQL Server and Azure, and in a
        /// composite index on MySql and Maria. This step must therefore have run before that one.
        /// </summary>
        private void UpdateDatabaseToVersion4411(ZallaFen.ProtocolHandler protocol)
        {

            IDbTransaction Trans = null;
            IDbCommand Cmd = null;

            try
            {

                Trans = mclsAppSettings.Connection.BeginTransaction();
                Cmd = mclsAppSettings.Connection.CreateCommand();
                Cmd.Transaction = Trans;
                Cmd.Connection = mclsAppSettings.Connection;

                PrepareDatabaseForUpdate(Cmd);

                // The new column is nullable. On SQL Server, ADD with a DEFAULT but without WITH
                // VALUES leaves existing rows NULL, and 0 applies only to later inserts that omit
                // the column. MySQL fills existing rows with the default.
                Cmd.CommandText = "ALTER TABLE tblDocs ADD PartInvoiceSumFromPayments BIT DEFAULT 0";
                ExecuteNonQuery(Cmd, protocol);

                Trans.Commit();

                ReleaseDatabaseFromUpdate(Cmd);
            }
            catch (Exception ex)
            {
                if (Trans != null) { Trans.Rollback(); }
                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.ShowMessage);
            }

            finally
            {
                if ((Cmd != null))
                {
                    Cmd.Cancel();
                    Cmd.Dispose();
                    Cmd = null;
                }
                if ((Trans != null))
                {
                    Trans.Dispose();
                    Trans = null;
                }
            }
        }

        /// <summary>
        /// Adds an InActive bit column with default 0 to tblEmployees, using the same transaction
        /// and error pattern as the methods above.
        /// </summary>
        private void UpdateDatabaseToVersion511(ZallaFen.ProtocolHandler protocol)
        {

            IDbTransaction Trans = null;
            IDbCommand Cmd = null;

            try
            {

                Trans = mclsAppSettings.Connection.BeginTransaction();
                Cmd = mclsAppSettings.Connection.CreateCommand();
                Cmd.Transaction = Trans;
                Cmd.Connection = mclsAppSettings.Connection;

                PrepareDatabaseForUpdate(Cmd);

                Cmd.CommandText = "ALTER TABLE tblEmployees ADD InActive BIT DEFAULT 0";
                ExecuteNonQuery(Cmd, protocol);

                Trans.Commit();

                ReleaseDatabaseFromUpdate(Cmd);
            }
            catch (Exception ex)
            {
                if (Trans != null) { Trans.Rollback(); }
                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.ShowMessage);
            }

            finally
            {
                if ((Cmd != null))
                {
                    Cmd.Cancel();
                    Cmd.Dispose();
                    Cmd = null;
                }
                if ((Trans != null))
                {
                    Trans.Dispose();
                    Trans = null;
                }
            }
        }

        /// <summary>
        /// Adds a nullable IdPriceList column of up to 15 characters to tblDocs. No index or
        /// default is created for it.
        /// </summary>
        private void UpdateDatabaseToVersion512(ZallaFen.ProtocolHandler protocol)
        {

            IDbTransaction Trans = null;
            IDbCommand Cmd = null;

            try
            {

                Trans = mclsAppSettings.Connection.BeginTransaction();
                Cmd = mclsAppSettings.Connection.CreateCommand();
                Cmd.Transaction = Trans;
                Cmd.Connection = mclsAppSettings.Connection;

                PrepareDatabaseForUpdate(Cmd);

                Cmd.CommandText = "ALTER TABLE tblDocs ADD IdPriceList VARCHAR(15) NULL";
                ExecuteNonQuery(Cmd, protocol);

                Trans.Commit();

                ReleaseDatabaseFromUpdate(Cmd);
            }
            catch (Exception ex)
            {
                if (Trans != null) { Trans.Rollback(); }
                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.ShowMessage);
            }

            finally
            {
                if ((Cmd != null))
                {
                    Cmd.Cancel();
                    Cmd.Dispose();
                    Cmd = null;
                }
                if ((Trans != null))
                {
                    Trans.Dispose();
                    Trans = null;
                }
            }
        }
        /// <summary>
        /// Adds a Probability column of type REAL with default 0 to tblDocs. On SQL Server REAL is
        /// a single-precision floating-point type, so stored values are approximate rather than
        /// exact decimals.
        /// </summary>
        private void UpdateDatabaseToVersion514(ZallaFen.ProtocolHandler protocol)
        {
            
            IDbTransaction Trans = null;
            IDbCommand Cmd = null;

            try
            {
                
                Trans = mclsAppSettings.Connection.BeginTransaction();
                Cmd = mclsAppSettings.Connection.CreateCommand();
                Cmd.Transaction = Trans;
                Cmd.Connection = mclsAppSettings.Connection;
                
                PrepareDatabaseForUpdate(Cmd);

                Cmd.CommandText = "ALTER TABLE tblDocs ADD Probability REAL DEFAULT 0";
                ExecuteNonQuery(Cmd, protocol);

                Trans.Commit();

                ReleaseDatabaseFromUpdate(Cmd);
            }
            catch (Exception ex)
            {
                if (Trans != null) { Trans.Rollback(); }
                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.ShowMessage);
            }

            finally
            {
                if ((Cmd != null))
                {
                    Cmd.Cancel();
                    Cmd.Dispose();
                    Cmd = null;
                }
                if ((Trans != null))
                {
                    Trans.Dispose();
                    Trans = null;
                }
            }
        }

        /// <summary>
        /// Adds a nullable VATCode column of up to 10 characters to tblAccounts.
        /// </summary>
        private void UpdateDatabaseToVersion515(ZallaFen.ProtocolHandler protocol)
        {

            IDbTransaction Trans = null;
            IDbCommand Cmd = null;

            try
            {

                Trans = mclsAppSettings.Connection.BeginTransaction();
                Cmd = mclsAppSettings.Connection.CreateCommand();
                Cmd.Transaction = Trans;
                Cmd.Connection = mclsAppSettings.Connection;

                PrepareDatabaseForUpdate(Cmd);

                Cmd.CommandText = "ALTER TABLE tblAccounts ADD VATCode VARCHAR(10) NULL";
                ExecuteNonQuery(Cmd, protocol);

                Trans.Commit();

                ReleaseDatabaseFromUpdate(Cmd);
            }
            catch (Exception ex)
            {
                if (Trans != null) { Trans.Rollback(); }
                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.ShowMessage);
            }

            finally
            {
                if ((Cmd != null))
                {
                    Cmd.Cancel();
                    Cmd.Dispose();
                    Cmd = null;
                }
                if ((Trans != null))
                {
                    Trans.Dispose();
                    Trans = null;
                }
            }
        }
        /// <summary>
        /// Adds a UseDebit bit column with default 0 to tblAdress.
        /// </summary>
        private void UpdateDatabaseToVersion516(ZallaFen.ProtocolHandler protocol)
        {

            IDbTransaction Trans = null;
            IDbCommand Cmd = null;

            try
            {

                Trans = mclsAppSettings.Connection.BeginTransaction();
                Cmd = mclsAppSettings.Connection.CreateCommand();
                Cmd.Transaction = Trans;
                Cmd.Connection = mclsAppSettings.Connection;

                PrepareDatabaseForUpdate(Cmd);

                Cmd.CommandText = "ALTER TABLE tblAdress ADD UseDebit Bit DEFAULT 0";
                ExecuteNonQuery(Cmd, protocol);

                Trans.Commit();

                ReleaseDatabaseFromUpdate(Cmd);
            }
            catch (Exception ex)
            {
                if (Trans != null) { Trans.Rollback(); }
                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.ShowMessage);
            }

            finally
            {
                if ((Cmd != null))
                {
                    Cmd.Cancel();
                    Cmd.Dispose();
                    Cmd = null;
                }
                if ((Trans != null))
                {
                    Trans.Dispose();
                    Trans = null;
                }
            }
        }
        /// <summary>
        /// Adds Latitude and Longitude to tblAdress, then creates covering indexes on tblDocs,
        /// tblVouchers, tblDocs_Details, tblDocs_Recipients and tblRelations. The two columns are
        /// added for every database type. The index statements depend on DatabaseType, and a type
        /// not listed in the switch gets the columns but no indexes.
        /// </summary>
        private void UpdateDatabaseToVersion517(ZallaFen.ProtocolHandler protocol)
        {

            IDbTransaction Trans = null;
            IDbCommand Cmd = null;

            try
            {

                Trans = mclsAppSettings.Connection.BeginTransaction();
                Cmd = mclsAppSettings.Connection.CreateCommand();
                Cmd.Transaction = Trans;
                Cmd.Connection = mclsAppSettings.Connection;

                PrepareDatabaseForUpdate(Cmd);

                // DECIMAL(18,8) keeps 8 digits after the point and 10 before it. For example,
                // -122.41941550 fits, while a value with 11 digits before the point does not.
                Cmd.CommandText = "ALTER TABLE tblAdress ADD Latitude DECIMAL (18,8) DEFAULT 0";
                ExecuteNonQuery(Cmd, protocol);
                Cmd.CommandText = "ALTER TABLE tblAdress ADD Longitude DECIMAL (18,8) DEFAULT 0";
                ExecuteNonQuery(Cmd, protocol);

                switch (mclsAppSettings.DatabaseType)
                {
                    // Access has no INCLUDE clause, so every column that SQL Server carries as an
                    // included column becomes an index key here. For example,
                    // IX_tblDocs_SourceDocs_Vat has all nine columns as keys instead of two keys
                    // plus seven included columns. Access allows at most ten fields per index, and
                    // the widest index here has nine. This branch creates seven indexes and has no
                    // counterpart to IX_tblDocs_Vat_DocDate_Subject.
                    case DataHandler.SupportedDatabases.Access:
                        Cmd.CommandText = "CREATE INDEX IX_tblDocs_SourceDocs_Vat ON tblDocs (SourceIdDocType,SourceIdDoc, IdCompany,IdDocType,IdDoc,IdDeliveryCountry,VAT1,AdditionalRebat,DocsShowRebatInPiecePrice)";
                        ExecuteNonQuery(Cmd, protocol);
                        Cmd.CommandText = "CREATE INDEX IX_tblVouchers_AmountOfPayment ON tblVouchers (IdCompany,IdDocType, IdDoc,AmountOfPayment)";
                        ExecuteNonQuery(Cmd, protocol);
                        Cmd.CommandText = "CREATE INDEX IX_tblDocs_Details_PosPrice ON tblDocs_Details (IdDocType,IdDoc,PosType, IdCompany,Quantity,PiecePrice,PlusMinusPercent,IdVAT,PlusMinusPercent2)";
                        ExecuteNonQuery(Cmd, protocol);
                        Cmd.CommandText = "CREATE INDEX IX_tblDocs_Recipients_CompanyNames_IdAdress ON tblDocs_Recipients (IdDoc,IdCompany,IdDocType,IdAdress,CompanyName1,CompanyName2, IdCountry)";
                        ExecuteNonQuery(Cmd, protocol);
                        Cmd.CommandText = "CREATE INDEX IX_tblVouchers_IdCompany_DocType_Id_IdAuto ON tblVouchers (IdCompany,IdDocType,IdDoc,IdAuto)";
                        ExecuteNonQuery(Cmd, protocol);
                        Cmd.CommandText = "CREATE INDEX IX_tblRelations_SourceTarget ON tblRelations (SourceId,SourceTable,TargetField,TargetId)";
                        ExecuteNonQuery(Cmd, protocol);
                        Cmd.CommandText = "CREATE INDEX IX_tblVouchers_Ids_Payment_Vat ON tblVouchers (IdDocType, IdCompany,IdDoc, AmountOfPayment,VAT1)";
                        ExecuteNonQuery(Cmd, protocol);
                        break;
                    // SQL Server and Azure share this branch. The columns in parentheses form the
                    // index key used for seeks. INCLUDE stores the remaining columns at the leaf
                    // level, so queries that read them need no lookup into the base table.
                    // IX_tblDocs_Vat_DocDate_Subject has twelve key columns and three included
                    // ones, one of which is PartInvoiceSumFromPayments.
                    case DataHandler.SupportedDatabases.SQLServer:
                    case DataHandler.SupportedDatabases.Azure:
                        Cmd.CommandText = "CREATE NONCLUSTERED INDEX IX_tblDocs_SourceDocs_Vat ON tblDocs (SourceIdDocType,SourceIdDoc) INCLUDE (IdCompany,IdDocType,IdDoc,IdDeliveryCountry,VAT1,AdditionalRebat,DocsShowRebatInPiecePrice)";
                        ExecuteNonQuery(Cmd, protocol);
                        Cmd.CommandText = "CREATE NONCLUSTERED INDEX IX_tblVouchers_AmountOfPayment ON tblVouchers (IdCompany,IdDocType) INCLUDE (IdDoc,AmountOfPayment)";
                        ExecuteNonQuery(Cmd, protocol);
                        Cmd.CommandText = "CREATE NONCLUSTERED INDEX IX_tblDocs_Details_PosPrice ON tblDocs_Details (IdDocType,IdDoc,PosType)INCLUDE (IdCompany,Quantity,PiecePrice,PlusMinusPercent,IdVAT,PlusMinusPercent2)";
                        ExecuteNonQuery(Cmd, protocol);
                        Cmd.CommandText = "CREATE NONCLUSTERED INDEX IX_tblDocs_Vat_DocDate_Subject ON tblDocs (IdDocType,IdDoc,IdCompany,SourceIdDocType,SourceIdDoc,VAT1,IdDeliveryCountry,SourceIdCompany,IdDocSpecification,DocDate,Subject,Ordertext) INCLUDE(AdditionalRebat,DocsShowRebatInPiecePrice,PartInvoiceSumFromPayments)";
                        ExecuteNonQuery(Cmd, protocol);
                        Cmd.CommandText = "CREATE NONCLUSTERED INDEX IX_tblDocs_Recipients_CompanyNames_IdAdress ON tblDocs_Recipients (IdDoc,IdCompany,IdDocType,IdAdress,CompanyName1,CompanyName2) INCLUDE(IdCountry)";
                        ExecuteNonQuery(Cmd, protocol);
                        Cmd.CommandText = "CREATE NONCLUSTERED INDEX IX_tblVouchers_IdCompany_DocType_Id_IdAuto ON tblVouchers (IdCompany,IdDocType,IdDoc,IdAuto)";
                        ExecuteNonQuery(Cmd, protocol);
                        Cmd.CommandText = "CREATE NONCLUSTERED INDEX IX_tblRelations_SourceTarget ON tblRelations (SourceId,SourceTable,TargetField,TargetId)";
                        ExecuteNonQuery(Cmd, protocol);
                        Cmd.CommandText = "CREATE NONCLUSTERED INDEX IX_tblVouchers_Ids_Payment_Vat ON tblVouchers (IdDocType, IdCompany,IdDoc) INCLUDE(AmountOfPayment,VAT1)";
                        ExecuteNonQuery(Cmd, protocol);
                        break;
                    // MySql and Maria have no INCLUDE either, so every column becomes a key, and
                    // ADD INDEX is given no name. MySQL then names each index after its first
                    // column and adds a numeric suffix when that name is taken. For example, the
                    // two tblVouchers indexes that both start with IdCompany become IdCompany and
                    // IdCompany_2.
                    case DataHandler.SupportedDatabases.MySql:
                    case DataHandler.SupportedDatabases.Maria:
                        Cmd.CommandText = @"ALTER TABLE tblDocs ADD INDEX (`SourceIdDocType`,`SourceIdDoc`,`IdCompany`,`IdDocType`,`IdDoc`,`IdDeliveryCountry`,`VAT1`,`AdditionalRebat`,`DocsShowRebatInPiecePrice`)";
                        ExecuteNonQuery(Cmd, protocol);
                        Cmd.CommandText = "ALTER TABLE tblVouchers ADD INDEX (`IdCompany`,`IdDocType`,`IdDoc`,`AmountOfPayment`)";
                        ExecuteNonQuery(Cmd, protocol);
                        Cmd.CommandText = "ALTER TABLE tblDocs_Details ADD INDEX (`IdDocType`,`IdDoc`,`PosType`,`IdCompany`,`Quantity`,`PiecePrice`,`PlusMinusPercent`,`IdVAT`,`PlusMinusPercent2`)";
                        ExecuteNonQuery(Cmd, protocol);
                        // This index has fifteen key columns, including
                        // PartInvoiceSumFromPayments. MySQL allows at most sixteen columns per
                        // index.
                        Cmd.CommandText = "ALTER TABLE tblDocs ADD INDEX(`IdDocType`,`IdDoc`,`IdCompany`,`SourceIdDocType`,`SourceIdDoc`,`VAT1`,`IdDeliveryCountry`,`SourceIdCompany`,`IdDocSpecification`,`DocDate`,`Subject`,`Ordertext`,`AdditionalRebat`,`DocsShowRebatInPiecePrice`,`PartInvoiceSumFromPayments`)";
                        ExecuteNonQuery(Cmd, protocol);
                        Cmd.CommandText = "ALTER TABLE tblDocs_Recipients ADD INDEX (`IdDoc`,`IdCompany`,`IdDocType`,`IdAdress`,`CompanyName1`,`CompanyName2`,`IdCountry`)";
                        ExecuteNonQuery(Cmd, protocol);
                        Cmd.CommandText = "ALTER TABLE tblVouchers ADD INDEX (`IdCompany`,`IdDocType`,`IdDoc`,`IdAuto`)";
                        ExecuteNonQuery(Cmd, protocol);
                        Cmd.CommandText = "ALTER TABLE tblRelations ADD INDEX (`SourceId`,`SourceTable`,`TargetField`,`TargetId`)";
                        ExecuteNonQuery(Cmd, protocol);
                        Cmd.CommandText = "ALTER TABLE tblVouchers ADD INDEX (`IdDocType`, `IdCompany`,`IdDoc`,`AmountOfPayment`,`VAT1`)";
                        ExecuteNonQuery(Cmd, protocol);
                        break;
                }




                // Commit is reached only if every statement in the chosen branch succeeded. An
                // index name that already exists makes its CREATE fail and sends control to the
                // catch.
                Trans.Commit();

                ReleaseDatabaseFromUpdate(Cmd);
            }
            catch (Exception ex)
            {
                if (Trans != null) { Trans.Rollback(); }
                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.ShowMessage);
            }

            finally
            {
                if ((Cmd != null))
                {
                    Cmd.Cancel();
                    Cmd.Dispose();
                    Cmd = null;
                }
                if ((Trans != null))
                {
                    Trans.Dispose();
                    Trans = null;
                }
            }
        }

        /// <summary>
        /// Changes tblDocs_Service.IdAccounting to VARCHAR(15) with default '0' and puts a fresh
        /// single-column index on it. SQL Server refuses to alter a column that an index depends
        /// on. The method therefore first finds any index on the column, drops it, changes the
        /// column, and then creates the index again under a fixed name.
        /// </summary>
        private void UpdateDatabaseToVersion519(ZallaFen.ProtocolHandler protocol)
        {

            IDbTransaction Trans = null;
            IDbCommand Cmd = null;

            try
            {
                Trans = mclsAppSettings.Connection.BeginTransaction();
                Cmd = mclsAppSettings.Connection.CreateCommand();
                Cmd.Transaction = Trans;
                Cmd.Connection = mclsAppSettings.Connection;

                PrepareDatabaseForUpdate(Cmd);


                // GetTableIndexes supplies index metadata for tblDocs_Service, and the filter
                // keeps rows whose COLUMN_NAME is IdAccounting, so an index is found whatever its
                // name. Only the first match, rowsAccIndex[0], is dropped below. With no match,
                // the drop is skipped and the code continues with the column change.
                DataRow[] rowsAccIndex = SDDBConnection.GetTableIndexes(Cmd.Connection, Trans, "tblDocs_Service").Select("COLUMN_NAME='IdAccounting'");
                if (rowsAccIndex.Length > 0)
                {
                    switch (mclsAppSettings.DatabaseType)
                    {
                        case DataHandler.SupportedDatabases.Access:
                        case DataHandler.SupportedDatabases.SQLServer:
                        case DataHandler.SupportedDatabases.Maria:
                        case DataHandler.SupportedDatabases.Azure:
                            Cmd.CommandText = "DROP INDEX " + rowsAccIndex[0]["INDEX_NAME"].ToString() + " ON tblDocs_Service";
                            // From here on this method and the two after it call the
                            // ExecuteNonQuery overload that takes 900. The earlier methods call
                            // ExecuteNonQuery(Cmd, protocol).
                            ExecuteNonQuery(Cmd, 900, protocol);
                            break;
                        case DataHandler.SupportedDatabases.MySql:
                            // For MySql, the column is changed to nullable VARCHAR(15) and the
                            // index is dropped in a single ALTER TABLE statement. The index name
                            // is quoted in backticks.
                            Cmd.CommandText = "ALTER TABLE `tblDocs_Service` CHANGE COLUMN `IdAccounting` `IdAccounting` VARCHAR(15) NULL, DROP INDEX `" + rowsAccIndex[0]["INDEX_NAME"].ToString() + "`";
                            ExecuteNonQuery(Cmd, 900, protocol);
                            break;
                    }
                }


                // Runs whether or not an index was found above. On SQL Server, Azure and Maria,
                // the default constraint named IdAccounting is dropped first, because SQL Server
                // does not alter a column while a default constraint is bound to it; it is
                // re-added with N'0' after the type change. If no constraint with exactly that
                // name exists, the DROP throws and the catch handles it.
                switch (mclsAppSettings.DatabaseType)
                {
                    case DataHandler.SupportedDatabases.Access:
                        // Access sets the type and the default in one ALTER COLUMN statement, then
                        // recreates the index as an ascending single-column index.
                        Cmd.CommandText = "ALTER TABLE tblDocs_Service ALTER COLUMN IdAccounting VARCHAR(15) DEFAULT '0'";
                        ExecuteNonQuery(Cmd, 900, protocol);
                        Cmd.CommandText = "CREATE INDEX tblDocs_Service_IdAccounting ON tblDocs_Service (IdAccounting ASC)";
                        ExecuteNonQuery(Cmd, 900, protocol);
                        break;
                    case DataHandler.SupportedDatabases.SQLServer:
                    case DataHandler.SupportedDatabases.Maria:
                    case DataHandler.SupportedDatabases.Azure:
                        Cmd.CommandText = "ALTER TABLE tblDocs_Service DROP CONSTRAINT IdAccounting";
                        ExecuteNonQuery(Cmd, 900, protocol);
                        Cmd.CommandText = "ALTER TABLE tblDocs_Service ALTER COLUMN IdAccounting VARCHAR(15)";
                        ExecuteNonQuery(Cmd, 900, protocol);
                        Cmd.CommandText = "ALTER TABLE tblDocs_Service ADD CONSTRAINT IdAccounting DEFAULT N'0' FOR IdAccounting";
                        ExecuteNonQuery(Cmd, 900, protocol);
                        Cmd.CommandText = "CREATE NONCLUSTERED INDEX tblDocs_Service_IdAccounting ON tblDocs_Service (IdAccounting ASC)";
                        ExecuteNonQuery(Cmd, 900, protocol);
                        break;
                    case DataHandler.SupportedDatabases.MySql:
                        // MySql carries the default inside CHANGE COLUMN, so no separate
                        // constraint is needed. The index added back here is named IdAccounting
                        // rather than tblDocs_Service_IdAccounting.
                        Cmd.CommandText = "ALTER TABLE tblDocs_Service CHANGE COLUMN `IdAccounting` `IdAccounting` VARCHAR(15) NULL DEFAULT '0'";
                        ExecuteNonQuery(Cmd, 900, protocol);
                        Cmd.CommandText = "ALTER TABLE tblDocs_Service ADD INDEX `IdAccounting` (`IdAccounting`)";
                        ExecuteNonQuery(Cmd, 900, protocol);
                        break;
                }

                Trans.Commit();

                ReleaseDatabaseFromUpdate(Cmd);
            }
            catch (Exception ex)
            {
                if (Trans != null) { Trans.Rollback(); }
                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.ShowMessage);
            }

            finally
            {
                if ((Cmd != null))
                {
                    Cmd.Cancel();
                    Cmd.Dispose();
                    Cmd = null;
                }
                if ((Trans != null))
                {
                    Trans.Dispose();
                    Trans = null;
                }
            }
        }

        /// <summary>
        /// Adds three deduction amount columns with default 0, plus a PaymentRemark text column of
        /// up to 250 characters, to tblVouchers. Only the amount type differs between branches:
        /// MONEY for Access, SQL Server, Maria and Azure, and DECIMAL(10,2) for MySql. A
        /// DatabaseType outside the switch adds nothing but still commits and calls
        /// ReleaseDatabaseFromUpdate.
        /// </summary>
        private void UpdateDatabaseToVersion5110(ZallaFen.ProtocolHandler protocol)
        {

            IDbTransaction Trans = null;
            IDbCommand Cmd = null;

            try
            {
                Trans = mclsAppSettings.Connection.BeginTransaction();
                Cmd = mclsAppSettings.Connection.CreateCommand();
                Cmd.Transaction = Trans;
                Cmd.Connection = mclsAppSettings.Connection;

                PrepareDatabaseForUpdate(Cmd);

                switch (mclsAppSettings.DatabaseType)
                {
                    case DataHandler.SupportedDatabases.Access:
                    case DataHandler.SupportedDatabases.SQLServer:
                    case DataHandler.SupportedDatabases.Maria:
                    case DataHandler.SupportedDatabases.Azure:
                        Cmd.CommandText = "ALTER TABLE tblVouchers ADD DeductionRetention MONEY DEFAULT 0";
                        ExecuteNonQuery(Cmd, 900, protocol);
                        Cmd.CommandText = "ALTER TABLE tblVouchers ADD DeductionGeneral MONEY DEFAULT 0";
                        ExecuteNonQuery(Cmd, 900, protocol);
                        Cmd.CommandText = "ALTER TABLE tblVouchers ADD DeductionDiscount MONEY DEFAULT 0";
                        ExecuteNonQuery(Cmd, 900, protocol);
                        Cmd.CommandText = "ALTER TABLE tblVouchers ADD PaymentRemark VARCHAR(250) NULL";
                        ExecuteNonQuery(Cmd, 900, protocol);
                        break;
                    case DataHandler.SupportedDatabases.MySql:
                        // DECIMAL(10,2) holds eight digits before the point and two after, so
                        // values range up to 99999999.99. SQL Server MONEY keeps four decimal
                        // places.
                        Cmd.CommandText = "ALTER TABLE tblVouchers ADD DeductionRetention DECIMAL(10,2) DEFAULT 0";
                        ExecuteNonQuery(Cmd, 900, protocol);
                        Cmd.CommandText = "ALTER TABLE tblVouchers ADD DeductionGeneral DECIMAL(10,2) DEFAULT 0";
                        ExecuteNonQuery(Cmd, 900, protocol);
                        Cmd.CommandText = "ALTER TABLE tblVouchers ADD DeductionDiscount DECIMAL(10,2) DEFAULT 0";
                        ExecuteNonQuery(Cmd, 900, protocol);
                        Cmd.CommandText = "ALTER TABLE tblVouchers ADD PaymentRemark VARCHAR(250) NULL";
                        ExecuteNonQuery(Cmd, 900, protocol);
                        break;
                }

                Trans.Commit();

                ReleaseDatabaseFromUpdate(Cmd);
            }
            catch (Exception ex)
            {
                if (Trans != null) { Trans.Rollback(); }
                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.ShowMessage);
            }

            finally
            {
                if ((Cmd != null))
                {
                    Cmd.Cancel();
                    Cmd.Dispose();
                    Cmd = null;
                }
                if ((Trans != null))
                {
                    Trans.Dispose();
                    Trans = null;
                }
            }
        }

        /// <summary>
        /// Adds a nullable AssignedDirectory column of up to 255 characters to tblAdress, for every
        /// database type without branching.
        /// </summary>
        private void UpdateDatabaseToVersion521(ZallaFen.ProtocolHandler protocol)
        {

            IDbTransaction Trans = null;
            IDbCommand Cmd = null;

            try
            {
                Trans = mclsAppSettings.Connection.BeginTransaction();
                Cmd = mclsAppSettings.Connection.CreateCommand();
                Cmd.Transaction = Trans;
                Cmd.Connection = mclsAppSettings.Connection;

                PrepareDatabaseForUpdate(Cmd);

                Cmd.CommandText = "ALTER TABLE tblAdress ADD AssignedDirectory VARCHAR(255) NULL";
                ExecuteNonQuery(Cmd, 900, protocol);

                // As in every step here, commit and release happen only if the ALTER succeeded. A
                // failure, such as the column already existing, reaches the catch, and the method
                // returns after showing the message.
                Trans.Commit();

                ReleaseDatabaseFromUpdate(Cmd);
            }
            catch (Exception ex)
            {
                if (Trans != null) { Trans.Rollback(); }
                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.ShowMessage);
            }

            finally
            {
                if ((Cmd != null))
                {
                    Cmd.Cancel();
                    Cmd.Dispose();
                    Cmd = null;
                }
                if ((Trans != null))
                {
                    Trans.Dispose();
                    Trans = null;
                }
            }
        }
    }
    
}
