/*
 * Upgrades the database through versions 273, 274 and 275, one method per step, and all three work
 * on the shared connection held in mclsAppSettings. Each method begins a transaction, creates a
 * command bound to it and calls PrepareDatabaseForUpdate. It then picks SQL by
 * mclsAppSettings.DatabaseType, runs each statement through ExecuteNonQuery with the caller's
 * protocol, commits and calls ReleaseDatabaseFromUpdate. On any exception the transaction is
 * rolled back and the error is shown and logged rather than rethrown, so the caller carries on.
 * The finally block cancels and disposes the command and disposes the transaction whatever the
 * outcome.
 */
using System;
using System.Data;

using ZallaFen;

namespace ZenlaVik
{
    public partial class Welcome
    {
        /// <summary>
        /// Creates the tblMetalPricing table, fills the Details column of fifteen tblConstants rows
        /// keyed by Lettering, and adds one ARTSURCHARGE constant. All of it runs in a single
        /// transaction, so a failure in any statement undoes the statements already run, as far as
        /// the database rolls them back.
        /// </summary>
        private void UpdateDatabaseToVersion273(ProtocolHandler protocol)
        {
            // Both locals start as null so that the catch and finally blocks can tell how far
            // setup got before an exception.
            IDbTransaction objTransaction = null;
            IDbCommand cmdCommand = null;

            try
            {
                // The transaction is opened before the command exists, so the command can be tied
                // to it; otherwise the command's statements would run outside the transaction.
                objTransaction = mclsAppSettings.Connection.BeginTransaction();
                cmdCommand = mclsAppSettings.Connection.CreateCommand();
                cmdCommand.Transaction = objTransaction;
                cmdCommand.Connection = mclsAppSettings.Connection;

                // Called after the command is bound to the transaction, so whatever it runs
                // through cmdCommand is part of the same unit of work.
                PrepareDatabaseForUpdate(cmdCommand);
				
				// Only the DDL differs by database: MySQL needs AUTO_INCREMENT and ENGINE=InnoDB,
				// while the other providers use IDENTITY. If DatabaseType matches none of these
				// cases, no table is created, but the constant updates below still run.
				switch (mclsAppSettings.DatabaseType)
                {
                    case DataHandler.SupportedDatabases.MySQL:
                        cmdCommand.CommandText = "CREATE TABLE tblMetalPricing (IdAuto INT AUTO_INCREMENT PRIMARY KEY," + 
                                  "Materialnumber INT, PricePer1000 REAL, PricePer100 REAL, PricePer1 REAL, MetalDate DATETIME NULL) ENGINE=InnoDB";
                        ExecuteNonQuery(cmdCommand, protocol);
                        break;
                    case DataHandler.SupportedDatabases.OleDbProvider:
                    case DataHandler.SupportedDatabases.System:
                    case DataHandler.SupportedDatabases.SystemWithMsAccess:
                        cmdCommand.CommandText = "CREATE TABLE tblMetalPricing (IdAuto INT IDENTITY PRIMARY KEY," + 
                                  "Materialnumber INT, PricePer1000 REAL, PricePer100 REAL, PricePer1 REAL, MetalDate DATETIME NULL)";
                        ExecuteNonQuery(cmdCommand, protocol);
                        break;
                    // ODBC receives the same statement as the OleDb group, kept in a case of its
                    // own.
                    case DataHandler.SupportedDatabases.ODBC:
                        cmdCommand.CommandText = "CREATE TABLE tblMetalPricing (IdAuto INT IDENTITY PRIMARY KEY," +
                                  "Materialnumber INT, PricePer1000 REAL, PricePer100 REAL, PricePer1 REAL, MetalDate DATETIME NULL)";
                        ExecuteNonQuery(cmdCommand, protocol);
                        break;
                }
                
                // Each UPDATE matches rows by their Lettering text. A Lettering with no row
                // updates nothing and raises no error, and several rows with the same Lettering
                // would all get the same Details value. Every statement reuses the one command
                // object, changing only CommandText.
                cmdCommand.CommandText = "UPDATE tblConstants SET Details = 'AL' WHERE Lettering='Aluminium'";
                ExecuteNonQuery(cmdCommand, protocol);

                cmdCommand.CommandText = "UPDATE tblConstants SET Details = 'PB' WHERE Lettering='Blei'";
                ExecuteNonQuery(cmdCommand, protocol);

                cmdCommand.CommandText = "UPDATE tblConstants SET Details = 'AU' WHERE Lettering='Gold'";
                ExecuteNonQuery(cmdCommand, protocol);

                cmdCommand.CommandText = "UPDATE tblConstants SET Details = 'CR' WHERE Lettering='Chrom'";
                ExecuteNonQuery(cmdCommand, protocol);

                cmdCommand.CommandText = "UPDATE tblConstants SET Details = 'CU' WHERE Lettering='Kupfer'";
                ExecuteNonQuery(cmdCommand, protocol);

                cmdCommand.CommandText = "UPDATE tblConstants SET Details = 'GM' WHERE Lettering='Gummi'";
                ExecuteNonQuery(cmdCommand, protocol);

                cmdCommand.CommandText = "UPDATE tblConstants SET Details = 'CD' WHERE Lettering='Kadmium'";
                ExecuteNonQuery(cmdCommand, protocol);

                cmdCommand.CommandText = "UPDATE tblConstants SET Details = 'MG' WHERE Lettering='Magnesium'";
                ExecuteNonQuery(cmdCommand, protocol);

                cmdCommand.CommandText = "UPDATE tblConstants SET Details = 'MS' WHERE Lettering='Messing'";
                ExecuteNonQuery(cmdCommand, protocol);

                cmdCommand.CommandText = "UPDATE tblConstants SET Details = 'NI' WHERE Lettering='Nickel'";
                ExecuteNonQuery(cmdCommand, protocol);

                cmdCommand.CommandText = "UPDATE tblConstants SET Details = 'PL' WHERE Lettering='Platin'";
                ExecuteNonQuery(cmdCommand, protocol);

                cmdCommand.CommandText = "UPDATE tblConstants SET Details = 'AG' WHERE Lettering='Silber'";
                ExecuteNonQuery(cmdCommand, protocol);

                cmdCommand.CommandText = "UPDATE tblConstants SET Details = 'W' WHERE Lettering='Wolfram'";
                ExecuteNonQuery(cmdCommand, protocol);

                cmdCommand.CommandText = "UPDATE tblConstants SET Details = 'ZN' WHERE Lettering='Zink'";
                ExecuteNonQuery(cmdCommand, protocol);

                cmdCommand.CommandText = "UPDATE tblConstants SET Details = 'SN' WHERE Lettering='Zinn'";
                ExecuteNonQuery(cmdCommand, protocol);
				
				// Inserts a single ARTSURCHARGE row numbered 999 whose Details holds a formula
				// template with two brace-delimited placeholders. If this insert fails, the
				// exception rolls back the table creation and all fifteen updates above, as far as
				// the database undoes them.
				cmdCommand.CommandText = "INSERT INTO tblConstants (ID, Grouping, Nr, Lettering, Details) VALUES " +
                                  "('ARTSURCHARGE_0999', 'ARTSURCHARGE', 999, 'Metallzuschlag', '{Metallpreis} * {Gewichtsanteil}')";
                ExecuteNonQuery(cmdCommand, protocol);

                // Commit comes before ReleaseDatabaseFromUpdate, so the release step runs only
                // after the changes are durable. On the failure path the catch block does not call
                // it.
                objTransaction.Commit();

                ReleaseDatabaseFromUpdate(cmdCommand);
            }
            catch (Exception ex)
            {
                // The transaction is null only if BeginTransaction itself threw, and then there is
                // nothing to roll back. If Rollback throws, that exception leaves the method
                // before HandleException is reached.
                if (objTransaction != null)
                {
                    objTransaction.Rollback();
                }
                // The exception is shown and logged but not rethrown, so the method returns
                // normally after a failed upgrade.
                mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.ShowAndLog);
            }
            finally
            {
                // Cancel runs before Dispose on every path, including after a successful commit,
                // and the command is disposed before the transaction it belongs to.
                if (cmdCommand != null)
                {
                    cmdCommand.Cancel();
                    cmdCommand.Dispose();
                    cmdCommand = null;
                }
                if (objTransaction != null)
                {
                    objTransaction.Dispose();
                    objTransaction = null;
                }
            }
        }

        /// <summary>
        /// Creates the tblArticles_Measures table, with a 15-character ID, a 5-character Measure
        /// and a REAL Factor, as the only change in this step. It follows the same transaction,
        /// prepare, commit and release sequence as the other versions.
        /// </summary>
        private void UpdateDatabaseToVersion274(ProtocolHandler protocol)
        {
            IDbTransaction objTransaction = null;
            IDbCommand cmdCommand = null;

            try
            {
                objTransaction = mclsAppSettings.Connection.BeginTransaction();
                cmdCommand = mclsAppSettings.Connection.CreateCommand();
                cmdCommand.Transaction = objTransaction;
                cmdCommand.Connection = mclsAppSettings.Connection;

                PrepareDatabaseForUpdate(cmdCommand);
				
				// If DatabaseType matches none of these cases, nothing is executed, yet the empty
				// transaction is still committed and ReleaseDatabaseFromUpdate still runs.
				switch (mclsAppSettings.DatabaseType)
                {
                    case DataHandler.SupportedDatabases.MySQL:
                        cmdCommand.CommandText = "CREATE TABLE tblArticles_Measures (IdAuto INT AUTO_INCREMENT PRIMARY KEY," + 
                                  "ID varchar(15), Measure varchar(5), Factor REAL) ENGINE=InnoDB";
                        ExecuteNonQuery(cmdCommand, protocol);
                        break;
                    case DataHandler.SupportedDatabases.OleDbProvider:
                    case DataHandler.SupportedDatabases.System:
                    case DataHandler.SupportedDatabases.SystemWithMsAccess:
                        cmdCommand.CommandText = "CREATE TABLE tblArticles_Measures (IdAuto INT IDENTITY PRIMARY KEY," + 
                                  "ID varchar(15), Measure varchar(5), Factor REAL)";
                        ExecuteNonQuery(cmdCommand, protocol);
                        break;
                    case DataHandler.SupportedDatabases.ODBC:
                        cmdCommand.CommandText = "CREATE TABLE tblArticles_Measures (IdAuto INT IDENTITY PRIMARY KEY," +
                                  "ID varchar(15), Measure varchar(5), Factor REAL)";
                        ExecuteNonQuery(cmdCommand, protocol);
                        break;
                }

                // Commits the table creation. Any exception from the CREATE TABLE is caught below
                // instead, leading to rollback, and the method then returns without releasing.
                objTransaction.Commit();

                ReleaseDatabaseFromUpdate(cmdCommand);
            }
            catch (Exception ex)
            {
                // Same rollback path as the other versions: it runs only when BeginTransaction
                // succeeded, and any error is reported rather than thrown.
                if (objTransaction != null)
                {
                    objTransaction.Rollback();
                }
                mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.ShowAndLog);
            }
            finally
            {
                // Cleanup is identical across the three methods: the command is cancelled and
                // disposed first, then the transaction.
                if (cmdCommand != null)
                {
                    cmdCommand.Cancel();
                    cmdCommand.Dispose();
                    cmdCommand = null;
                }
                if (objTransaction != null)
                {
                    objTransaction.Dispose();
                    objTransaction = null;
                }
            }
        }

        /// <summary>
        /// Sets the CompanyName, DeliveryAdress and LocationAdress column pairs in seven tables to
        /// VARCHAR(80), and tblAdress.DisplayMessage to VARCHAR(200). Only the DDL keyword differs
        /// between database types.
        /// </summary>
        private void UpdateDatabaseToVersion275(ProtocolHandler protocol)
        {
            IDbTransaction objTransaction = null;
            IDbCommand cmdCommand = null;

            try
            {
                objTransaction = mclsAppSettings.Connection.BeginTransaction();
                cmdCommand = mclsAppSettings.Connection.CreateCommand();
                cmdCommand.Transaction = objTransaction;
                cmdCommand.Connection = mclsAppSettings.Connection;

                PrepareDatabaseForUpdate(cmdCommand);
				
				// MySQL changes a column type with MODIFY, while the OleDb, System, Access and
				// ODBC providers use ALTER COLUMN. The two branches touch the same sixteen columns
				// in the same order.
				switch (mclsAppSettings.DatabaseType)
                {
                    case DataHandler.SupportedDatabases.MySQL:
                        // MODIFY replaces the whole column definition in MySQL, so attributes such
                        // as NOT NULL or a default that are not restated here are not kept on the
                        // altered column.
                        cmdCommand.CommandText = "ALTER TABLE tblAdress MODIFY CompanyName1 VARCHAR(80)";
                        ExecuteNonQuery(cmdCommand, protocol);
                        cmdCommand.CommandText = "ALTER TABLE tblAdress MODIFY CompanyName2 VARCHAR(80)";
                        ExecuteNonQuery(cmdCommand, protocol);
                        cmdCommand.CommandText = "ALTER TABLE tblAdress MODIFY DisplayMessage VARCHAR(200)";
                        ExecuteNonQuery(cmdCommand, protocol);
                        
                        cmdCommand.CommandText = "ALTER TABLE tblAdress_Contacts MODIFY CompanyName1 VARCHAR(80)";
                        ExecuteNonQuery(cmdCommand, protocol);
                        cmdCommand.CommandText = "ALTER TABLE tblAdress_Contacts MODIFY CompanyName2 VARCHAR(80)";
                        ExecuteNonQuery(cmdCommand, protocol);
                        
                        cmdCommand.CommandText = "ALTER TABLE tblAppointments_Contacts MODIFY CompanyName1 VARCHAR(80)";
                        ExecuteNonQuery(cmdCommand, protocol);
                        cmdCommand.CommandText = "ALTER TABLE tblAppointments_Contacts MODIFY CompanyName2 VARCHAR(80)";
                        ExecuteNonQuery(cmdCommand, protocol);
                        
                        cmdCommand.CommandText = "ALTER TABLE tblCalculations MODIFY DeliveryAdress1 VARCHAR(80)";
                        ExecuteNonQuery(cmdCommand, protocol);
                        cmdCommand.CommandText = "ALTER TABLE tblCalculations MODIFY DeliveryAdress2 VARCHAR(80)";
                        ExecuteNonQuery(cmdCommand, protocol);
                        
                        cmdCommand.CommandText = "ALTER TABLE tblDocs MODIFY DeliveryAdress1 VARCHAR(80)";
                        ExecuteNonQuery(cmdCommand, protocol);
                        cmdCommand.CommandText = "ALTER TABLE tblDocs MODIFY DeliveryAdress2 VARCHAR(80)";
                        ExecuteNonQuery(cmdCommand, protocol);
                        
                        cmdCommand.CommandText = "ALTER TABLE tblDocs_Recipients MODIFY CompanyName1 VARCHAR(80)";
                        ExecuteNonQuery(cmdCommand, protocol);
                        cmdCommand.CommandText = "ALTER TABLE tblDocs_Recipients MODIFY CompanyName2 VARCHAR(80)";
                        ExecuteNonQuery(cmdCommand, protocol);
                        
                        cmdCommand.CommandText = "ALTER TABLE tblObjects MODIFY LocationAdress1 VARCHAR(80)";
                        ExecuteNonQuery(cmdCommand, protocol);
                        cmdCommand.CommandText = "ALTER TABLE tblObjects MODIFY LocationAdress2 VARCHAR(80)";
                        ExecuteNonQuery(cmdCommand, protocol);
                        break;
                    case DataHandler.SupportedDatabases.OleDbProvider:
                    case DataHandler.SupportedDatabases.System:
                    case DataHandler.SupportedDatabases.SystemWithMsAccess:
                    // ODBC shares the ALTER COLUMN syntax with the OleDb group. Any other
                    // DatabaseType skips all changes, but the method still commits and releases.
                    case DataHandler.SupportedDatabases.ODBC:
                        cmdCommand.CommandText = "ALTER TABLE tblAdress ALTER COLUMN CompanyName1 VARCHAR(80)";
                        ExecuteNonQuery(cmdCommand, protocol);
                        cmdCommand.CommandText = "ALTER TABLE tblAdress ALTER COLUMN CompanyName2 VARCHAR(80)";
                        ExecuteNonQuery(cmdCommand, protocol);
                        cmdCommand.CommandText = "ALTER TABLE tblAdress ALTER COLUMN DisplayMessage VARCHAR(200)";
                        ExecuteNonQuery(cmdCommand, protocol);
                        
                        cmdCommand.CommandText = "ALTER TABLE tblAdress_Contacts ALTER COLUMN CompanyName1 VARCHAR(80)";
                        ExecuteNonQuery(cmdCommand, protocol);
                        cmdCommand.CommandText = "ALTER TABLE tblAdress_Contacts ALTER COLUMN CompanyName2 VARCHAR(80)";
                        ExecuteNonQuery(cmdCommand, protocol);
                        
                        cmdCommand.CommandText = "ALTER TABLE tblAppointments_Contacts ALTER COLUMN CompanyName1 VARCHAR(80)";
                        ExecuteNonQuery(cmdCommand, protocol);
                        cmdCommand.CommandText = "ALTER TABLE tblAppointments_Contacts ALTER COLUMN CompanyName2 VARCHAR(80)";
                        ExecuteNonQuery(cmdCommand, protocol);
                        
                        cmdCommand.CommandText = "ALTER TABLE tblCalculations ALTER COLUMN DeliveryAdress1 VARCHAR(80)";
                        ExecuteNonQuery(cmdCommand, protocol);
                        cmdCommand.CommandText = "ALTER TABLE tblCalculations ALTER COLUMN DeliveryAdress2 VARCHAR(80)";
                        ExecuteNonQuery(cmdCommand, protocol);
                        
                        cmdCommand.CommandText = "ALTER TABLE tblDocs ALTER COLUMN DeliveryAdress1 VARCHAR(80)";
                        ExecuteNonQuery(cmdCommand, protocol);
                        cmdCommand.CommandText = "ALTER TABLE tblDocs ALTER COLUMN DeliveryAdress2 VARCHAR(80)";
                        ExecuteNonQuery(cmdCommand, protocol);
                        
                        cmdCommand.CommandText = "ALTER TABLE tblDocs_Recipients ALTER COLUMN CompanyName1 VARCHAR(80)";
                        ExecuteNonQuery(cmdCommand, protocol);
                        cmdCommand.CommandText = "ALTER TABLE tblDocs_Recipients ALTER COLUMN CompanyName2 VARCHAR(80)";
                        ExecuteNonQuery(cmdCommand, protocol);
                        
                        cmdCommand.CommandText = "ALTER TABLE tblObjects ALTER COLUMN LocationAdress1 VARCHAR(80)";
                        ExecuteNonQuery(cmdCommand, protocol);
                        cmdCommand.CommandText = "ALTER TABLE tblObjects ALTER COLUMN LocationAdress2 VARCHAR(80)";
                        ExecuteNonQuery(cmdCommand, protocol);
                        break;
                }

                // Commits all sixteen column changes together. If one ALTER fails partway, the
                // catch block rolls back, although schema changes may not be reversible on every
                // database.
                objTransaction.Commit();

                ReleaseDatabaseFromUpdate(cmdCommand);
            }
            catch (Exception ex)
            {
                // Rollback is skipped when BeginTransaction failed and objTransaction is still
                // null.
                if (objTransaction != null)
                {
                    objTransaction.Rollback();
                }
                mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.ShowAndLog);
            }
            finally
            {
                // The finally block runs after both commit and rollback, so the command and
                // transaction are released on every path out of the method.
                if (cmdCommand != null)
                {
                    cmdCommand.Cancel();
                    cmdCommand.Dispose();
                    cmdCommand = null;
                }
                if (objTransaction != null)
                {
                    objTransaction.Dispose();
                    objTransaction = null;
                }
            }
        }
    }
}
