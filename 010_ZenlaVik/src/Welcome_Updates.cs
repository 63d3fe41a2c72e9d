/*
 * Schema and seed-data migration steps that move the database behind mclsAppSettings.Connection
 * from one numbered version to the next. Most steps follow the same frame. Each opens a
 * transaction on the shared connection, creates one command bound to it, and calls
 * PrepareDatabaseForUpdate. It then runs its statements through ExecuteNonQuery with the caller's
 * ProtocolHandler, commits, and calls ReleaseDatabaseFromUpdate. Where SQL syntax differs, a step
 * branches on mclsAppSettings.DatabaseType, with Access and the SQL Server variants on one side
 * and MySQL over ODBC on the other. Failures roll the transaction back and go to
 * mclsAppSettings.ExHandler, and the finally blocks dispose the command and transaction. Later
 * steps depend on earlier ones: 4221 and 4222 alter the table 4220 creates, 432 extends the table
 * from 431, and 447 drops the column 445 adds, so the steps have to run in ascending order.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using Microsoft.Win32;
using ZallaFen;
using ZallaFen.GlobalConstants;
using static ZallaFen.ExHandler;
using static ZallaFen.ProtocolHandler;
using enuExHandling = ZallaFen.ExHandler.enuExHandling;
using ZallaFen.GlobalStrings;
using static ZallaFen.DataHandler;
using ZallaFen.Permissions;
using ZallaFen.DBConnection;
using ZallaFen.XmlSerializerFactory;


namespace ZenlaVik {
    public partial class Welcome {

        #region Version 4.2.2.0

        // Tabelle der DatenschutzRechte
        private void UpdateDatabaseToVersion4220(ProtocolHandler protocol) {

            // Both are declared before the try so that the catch can roll back and the finally can
            // dispose whatever was created; either one stays null if the failure happened before
            // it was assigned.
            IDbTransaction transaction = null;
            IDbCommand cmdInsert = null;

            try {

                // The whole step runs in one transaction on the shared connection, and the table
                // creation and both seed inserts go through it.
                transaction = mclsAppSettings.Connection.BeginTransaction();
                cmdInsert = mclsAppSettings.Connection.CreateCommand();
                // The command must be enlisted in the open transaction; providers such as
                // SqlClient reject commands on a connection with a pending transaction unless that
                // transaction is set on the command.
                cmdInsert.Transaction = transaction;
                cmdInsert.Connection = mclsAppSettings.Connection;

                // Called once the command is bound and before any statement runs, so anything it
                // executes shares this transaction; its counterpart ReleaseDatabaseFromUpdate is
                // reached only after a successful commit.
                PrepareDatabaseForUpdate(cmdInsert); //**

                // Auto-numbering keys differ by dialect: Access and the SQL Server variants use
                // IDENTITY, while MySQL uses AUTO_INCREMENT with the InnoDB engine. Any other
                // DatabaseType matches neither case and creates no table here, while the inserts
                // below still run.
                switch (mclsAppSettings.DatabaseType) {

                    case SupportedDatabases.MicrosoftAccess:
                    case SupportedDatabases.MicrosoftSqlServer:
                    case SupportedDatabases.OleDbSqlServer:
                    case SupportedDatabases.OdbcMsSqlServerDriver:

                        // IdEmployee and IdAdress are 15-character keys and IdContact is an int
                        // that stays null unless set; PrivacyId and TypeOfContact get 0 when an
                        // insert leaves them out.
                        cmdInsert.CommandText = "CREATE TABLE tblPrivacy_Permissions " +
                                        "(IdAuto INT IDENTITY PRIMARY KEY," +
                                        "IdEmployee VARCHAR(15) NULL, " +
                                        "IdAdress VARCHAR(15) NULL, " +
                                        "IdContact INT DEFAULT NULL, " +
                                        "PrivacyId INT DEFAULT 0, " +
                                        "TypeOfContact INT DEFAULT 0)";
                        // This is a helper that takes the command and the caller's
                        // ProtocolHandler, not IDbCommand.ExecuteNonQuery; every statement in
                        // these steps goes through it except the scalar check in 446.
                        ExecuteNonQuery(cmdInsert, protocol);
                        break;

                    case SupportedDatabases.MySqlWithODBC:

                        // Same columns and defaults as the branch above, with only the key syntax
                        // and the ENGINE clause changed, so a column change in one branch has to
                        // be copied to the other.
                        cmdInsert.CommandText = "CREATE TABLE tblPrivacy_Permissions " +
                                        "(IdAuto INT AUTO_INCREMENT PRIMARY KEY," +
                                        "IdEmployee VARCHAR(15) NULL, " +
                                        "IdAdress VARCHAR(15) NULL, " +
                                        "IdContact INT DEFAULT NULL, " +
                                        "PrivacyId INT DEFAULT 0, " +
                                        "TypeOfContact INT DEFAULT 0) ENGINE=InnoDB";
                        ExecuteNonQuery(cmdInsert, protocol);
                        break;
                }


                // Seeds the PRIVPERM group in tblConstants with two rows, where Nr matches the
                // numeric suffix of the ID: PRIVPERM_0001 gets Nr 1 and PRIVPERM_0002 gets Nr 2.
                cmdInsert.CommandText = "INSERT INTO tblConstants (ID, Grouping, Nr, Lettering) " +
                                        "VALUES ('PRIVPERM_0001', 'PRIVPERM', 1, 'Emailversand')";
                ExecuteNonQuery(cmdInsert, protocol);

                cmdInsert.CommandText = "INSERT INTO tblConstants (ID, Grouping, Nr, Lettering) " +
                                        "VALUES ('PRIVPERM_0002', 'PRIVPERM', 2, 'Newsletter')";
                ExecuteNonQuery(cmdInsert, protocol);

                // Commit comes before the release call, so ReleaseDatabaseFromUpdate runs only
                // after every statement of this step is committed; if a statement or the commit
                // throws, control jumps to the catch and the release call is not made.
                transaction.Commit();
                ReleaseDatabaseFromUpdate(cmdInsert); //++

            } catch (Exception ex) {

                // The transaction is null only if BeginTransaction itself failed; otherwise every
                // statement issued so far in this step is rolled back before the exception is
                // passed on.
                if (transaction != null)
                    transaction.Rollback();
                // Hands the exception to the application's handler in ThrowException_Redirect
                // mode; what happens next, including whether the caller sees it, is decided there.
                mclsAppSettings.ExHandler.HandleException(ex,
                    enuExHandling.ThrowException_Redirect);

            }
            finally {

                // Runs on success and failure alike; the null checks cover a failure before the
                // command or transaction existed, and the locals are cleared after disposal.
                if (cmdInsert != null) {
                    // Cancel is issued before Dispose so that any execution still pending on the
                    // command is stopped first.
                    cmdInsert.Cancel();
                    cmdInsert.Dispose();
                    cmdInsert = null;
                }
                if (transaction != null) {
                    transaction.Dispose();
                    transaction = null;
                }
            }

        }

        //Feld Beschreibung für Datenschutzrechte
        private void UpdateDatabaseToVersion4221(ProtocolHandler protocol) {

            IDbTransaction transaction = null;
            IDbCommand cmdInsert = null;

            try {

                // Each step opens its own transaction, so a failure here rolls back only this
                // step, and steps that ran before it stay committed.
                transaction = mclsAppSettings.Connection.BeginTransaction();
                cmdInsert = mclsAppSettings.Connection.CreateCommand();
                cmdInsert.Transaction = transaction;
                cmdInsert.Connection = mclsAppSettings.Connection;

                PrepareDatabaseForUpdate(cmdInsert); //**

                // Adds a nullable 250-character Description to the table created by
                // UpdateDatabaseToVersion4220, so that step must have run first; existing rows get
                // null in the new column.
                cmdInsert.CommandText = "ALTER TABLE tblPrivacy_Permissions ADD Description VARCHAR(250) NULL";
                ExecuteNonQuery(cmdInsert, protocol);

                // Even with a single statement, the same transaction frame is kept, so a failure
                // goes through the rollback and the common handler like every other step.
                transaction.Commit();
                ReleaseDatabaseFromUpdate(cmdInsert); //++

            } catch (Exception ex) {

                if (transaction != null)
                    transaction.Rollback();
                mclsAppSettings.ExHandler.HandleException(ex,
                    enuExHandling.ThrowException_Redirect);

            }
            finally {

                if (cmdInsert != null) {
                    cmdInsert.Cancel();
                    cmdInsert.Dispose();
                    cmdInsert = null;
                }
                if (transaction != null) {
                    transaction.Dispose();
                    transaction = null;
                }
            }

        }

        //Feld Abgehakt für Datenschutzrechte
        private void UpdateDatabaseToVersion4222(ProtocolHandler protocol) {

            IDbTransaction transaction = null;
            IDbCommand cmdInsert = null;

            try {

                transaction = mclsAppSettings.Connection.BeginTransaction();
                cmdInsert = mclsAppSettings.Connection.CreateCommand();
                cmdInsert.Transaction = transaction;
                cmdInsert.Connection = mclsAppSettings.Connection;

                PrepareDatabaseForUpdate(cmdInsert); //**

                // BIT DEFAULT 0 gives IsChecked the value 0 on rows inserted later without it;
                // whether existing rows are filled with 0 or left null follows the database
                // engine's rules for ALTER TABLE with a default.
                cmdInsert.CommandText = "ALTER TABLE tblPrivacy_Permissions ADD IsChecked BIT DEFAULT 0";
                ExecuteNonQuery(cmdInsert, protocol);

                transaction.Commit();
                ReleaseDatabaseFromUpdate(cmdInsert); //++

            } catch (Exception ex) {

                if (transaction != null)
                    transaction.Rollback();
                mclsAppSettings.ExHandler.HandleException(ex,
                    enuExHandling.ThrowException_Redirect);

            }
            finally {

                if (cmdInsert != null) {
                    cmdInsert.Cancel();
                    cmdInsert.Dispose();
                    cmdInsert = null;
                }
                if (transaction != null) {
                    transaction.Dispose();
                    transaction = null;
                }
            }

        }

        // Feld DocsUseGroups in Tabelle tblDocs
        private void UpdateDatabaseToVersion4223(ProtocolHandler protocol) {

            IDbTransaction transaction = null;
            IDbCommand cmdInsert = null;

            try {

                transaction = mclsAppSettings.Connection.BeginTransaction();
                cmdInsert = mclsAppSettings.Connection.CreateCommand();
                cmdInsert.Transaction = transaction;
                cmdInsert.Connection = mclsAppSettings.Connection;

                PrepareDatabaseForUpdate(cmdInsert); //**

                // Adds the DocsUseGroups flag to tblDocs with the same BIT DEFAULT 0 pattern as
                // IsChecked in 4222; existing documents follow the engine's rules for the new
                // column's value.
                cmdInsert.CommandText = "ALTER TABLE tblDocs ADD DocsUseGroups BIT DEFAULT 0";
                ExecuteNonQuery(cmdInsert, protocol);

                transaction.Commit();
                ReleaseDatabaseFromUpdate(cmdInsert); //++

            } catch (Exception ex) {

                if (transaction != null)
                    transaction.Rollback();
                mclsAppSettings.ExHandler.HandleException(ex, enuExHandling.ThrowException_Redirect);

            } finally {

                if (cmdInsert != null) {
                    cmdInsert.Cancel();
                    cmdInsert.Dispose();
                    cmdInsert = null;
                }
                if (transaction != null) {
                    transaction.Dispose();
                    transaction = null;
                }
            }
        }

        // Tabelle der Empfänger für Datenschutzrechte
        private void UpdateDatabaseToVersion4224(ProtocolHandler protocol) {

            IDbTransaction transaction = null;
            IDbCommand cmdInsert = null;

            try {

                // The same frame as the other steps; here the transaction has to cover both the
                // new table and the copy that fills it.
                transaction = mclsAppSettings.Connection.BeginTransaction();
                cmdInsert = mclsAppSettings.Connection.CreateCommand();
                cmdInsert.Transaction = transaction;
                cmdInsert.Connection = mclsAppSettings.Connection;

                PrepareDatabaseForUpdate(cmdInsert); //**

                // Same dialect split as in 4220; the INSERT ... SELECT below fills this table, so
                // it needs the table created by one of these branches.
                switch (mclsAppSettings.DatabaseType) {

                    case SupportedDatabases.MicrosoftAccess:
                    case SupportedDatabases.MicrosoftSqlServer:
                    case SupportedDatabases.OleDbSqlServer:
                    case SupportedDatabases.OdbcMsSqlServerDriver:

                        // IdAutoPrivacy gets no foreign key constraint in this DDL; the copy below
                        // fills it with the IdAuto of a tblPrivacy_Relations row.
                        cmdInsert.CommandText = "CREATE TABLE tblPrivacy_Recipients " +
                                        "(IdAuto INT IDENTITY PRIMARY KEY," +
                                        "IdAutoPrivacy INT DEFAULT NULL, " +
                                        "IdAdress VARCHAR(15) NULL, " +
                                        "Description VARCHAR(250) NULL)";
                        ExecuteNonQuery(cmdInsert, protocol);
                        break;

                    case SupportedDatabases.MySqlWithODBC:

                        cmdInsert.CommandText = "CREATE TABLE tblPrivacy_Recipients " +
                                        "(IdAuto INT AUTO_INCREMENT PRIMARY KEY," +
                                        "IdAutoPrivacy INT DEFAULT NULL, " +
                                        "IdAdress VARCHAR(15) NULL, " +
                                        "Description VARCHAR(250) NULL) ENGINE=InnoDB";
                        ExecuteNonQuery(cmdInsert, protocol);
                        break;
                }


                // Copies recipients out of tblPrivacy_Relations, one recipient row per qualifying
                // relation row. IdAutoPrivacy takes the relation's IdAuto and IdAdress takes its
                // IdAdressTransmitted, so relation 7 with 'A100' becomes (IdAutoPrivacy 7,
                // IdAdress 'A100', Description null). IsNullCondition is given the column, the
                // literal '0' and the database type, and its result is compared with '0', so rows
                // whose transmitted address resolves to '0' are not copied.
                cmdInsert.CommandText = "Insert Into tblPrivacy_Recipients (IdAutoPrivacy, IdAdress) " + Environment.NewLine +
                    "Select IdAuto, IdAdressTransmitted From tblPrivacy_Relations WHERE " +
                    DataHandler.IsNullCondition("IdAdressTransmitted", "'0'", mclsAppSettings.DatabaseType) + " <> '0'";
                ExecuteNonQuery(cmdInsert, protocol);

                transaction.Commit();
                ReleaseDatabaseFromUpdate(cmdInsert); //++

            } catch (Exception ex) {

                if (transaction != null)
                    transaction.Rollback();
                mclsAppSettings.ExHandler.HandleException(ex,
                    enuExHandling.ThrowException_Redirect);

            }
            finally {

                if (cmdInsert != null) {
                    cmdInsert.Cancel();
                    cmdInsert.Dispose();
                    cmdInsert = null;
                }
                if (transaction != null) {
                    transaction.Dispose();
                    transaction = null;
                }
            }

        }

        #endregion

        #region Version 4.3.1

        // Tabelle der Preisabstufungen
        private void UpdateDatabaseToVersion431(ProtocolHandler protocol) {

            IDbTransaction transaction = null;
            IDbCommand cmdInsert = null;

            try {

                // The transaction is opened before the command is created, so the command can be
                // bound to it before it runs anything.
                transaction = mclsAppSettings.Connection.BeginTransaction();
                cmdInsert = mclsAppSettings.Connection.CreateCommand();
                cmdInsert.Transaction = transaction;
                cmdInsert.Connection = mclsAppSettings.Connection;

                PrepareDatabaseForUpdate(cmdInsert); //**

                // Price is MONEY on Access and the SQL Server variants and DECIMAL(19,4) on MySQL;
                // both keep four decimal places, so a price of 12.3456 is stored unchanged in
                // either.
                switch (mclsAppSettings.DatabaseType) {

                    case SupportedDatabases.MicrosoftAccess:
                    case SupportedDatabases.MicrosoftSqlServer:
                    case SupportedDatabases.OleDbSqlServer:
                    case SupportedDatabases.OdbcMsSqlServerDriver:

                        // Each row is one price tier for an article. QuantityFrom and QuantityTo
                        // are REAL, so fractional bounds such as 2.5 are allowed, and a tier
                        // inserted without flags has both UseForPurchase and UseForSale at 0.
                        cmdInsert.CommandText = "CREATE TABLE tblArticles_BulkPrices " +
                                        "(IdAuto INT IDENTITY PRIMARY KEY," +
                                        "IdArticle VARCHAR(15) NULL, " +
                                        "QuantityFrom REAL DEFAULT 0, " +
                                        "QuantityTo REAL DEFAULT 0," +
                                        "IdAdress VARCHAR(15) NULL, " +
                                        "UseForPurchase BIT DEFAULT 0, " +
                                        "UseForSale BIT DEFAULT 0," +
                                        "Price MONEY DEFAULT 0, " +
                                        "Description VARCHAR(250) NULL)";
                        ExecuteNonQuery(cmdInsert, protocol);
                        break;

                    case SupportedDatabases.MySqlWithODBC:

                        cmdInsert.CommandText = "CREATE TABLE tblArticles_BulkPrices " +
                                        "(IdAuto INT AUTO_INCREMENT PRIMARY KEY," +
                                        "IdArticle VARCHAR(15) NULL, " +
                                        "QuantityFrom REAL DEFAULT 0, " +
                                        "QuantityTo REAL DEFAULT 0," +
                                        "IdAdress VARCHAR(15) NULL, " +
                                        "UseForPurchase BIT DEFAULT 0, " +
                                        "UseForSale BIT DEFAULT 0," +
                                        "Price DECIMAL (19,4) DEFAULT 0, " +
                                        "Description VARCHAR(250) NULL) ENGINE=InnoDB";
                        ExecuteNonQuery(cmdInsert, protocol);
                        break;
                }

                // No data is copied in this step, so the table starts empty.
                transaction.Commit();
                ReleaseDatabaseFromUpdate(cmdInsert); //++

            } catch (Exception ex) {

                if (transaction != null)
                    transaction.Rollback();
                mclsAppSettings.ExHandler.HandleException(ex,
                    enuExHandling.ThrowException_Redirect);

            }
            finally {

                if (cmdInsert != null) {
                    cmdInsert.Cancel();
                    cmdInsert.Dispose();
                    cmdInsert = null;
                }
                if (transaction != null) {
                    transaction.Dispose();
                    transaction = null;
                }
            }

        }

        // Abstufungen zeitlich einschränken
        private void UpdateDatabaseToVersion432(ProtocolHandler protocol) {

            IDbTransaction transaction = null;
            IDbCommand cmdInsert = null;

            try {

                transaction = mclsAppSettings.Connection.BeginTransaction();
                cmdInsert = mclsAppSettings.Connection.CreateCommand();
                cmdInsert.Transaction = transaction;
                cmdInsert.Connection = mclsAppSettings.Connection;

                PrepareDatabaseForUpdate(cmdInsert); //**

                // FromDate and ToDate are nullable with no default, so every tier that existed
                // before this step gets null in both; the two columns are added in this step's one
                // transaction.
                cmdInsert.CommandText = "ALTER TABLE tblArticles_BulkPrices ADD FromDate DATETIME NULL";
                ExecuteNonQuery(cmdInsert, protocol);

                cmdInsert.CommandText = "ALTER TABLE tblArticles_BulkPrices ADD ToDate DATETIME NULL";
                ExecuteNonQuery(cmdInsert, protocol);

                transaction.Commit();
                ReleaseDatabaseFromUpdate(cmdInsert); //++

            } catch (Exception ex) {

                if (transaction != null)
                    transaction.Rollback();
                mclsAppSettings.ExHandler.HandleException(ex,
                    enuExHandling.ThrowException_Redirect);

            }
            finally {

                if (cmdInsert != null) {
                    cmdInsert.Cancel();
                    cmdInsert.Dispose();
                    cmdInsert = null;
                }
                if (transaction != null) {
                    transaction.Dispose();
                    transaction = null;
                }
            }

        }

        // EDIContactID bei den Adressen
        private void UpdateDatabaseToVersion433(ProtocolHandler protocol) {

            IDbTransaction transaction = null;
            IDbCommand cmdInsert = null;

            try {

                transaction = mclsAppSettings.Connection.BeginTransaction();
                cmdInsert = mclsAppSettings.Connection.CreateCommand();
                cmdInsert.Transaction = transaction;
                cmdInsert.Connection = mclsAppSettings.Connection;

                PrepareDatabaseForUpdate(cmdInsert); //**

                // EDIContactID is a nullable 20-character column, and every existing address row
                // gets null in it.
                cmdInsert.CommandText = "ALTER TABLE tblAdress ADD EDIContactID VARCHAR(20) NULL";
                ExecuteNonQuery(cmdInsert, protocol);

                transaction.Commit();
                ReleaseDatabaseFromUpdate(cmdInsert); //++

            } catch (Exception ex) {

                if (transaction != null)
                    transaction.Rollback();
                mclsAppSettings.ExHandler.HandleException(ex,
                    enuExHandling.ThrowException_Redirect);

            }
            finally {

                if (cmdInsert != null) {
                    cmdInsert.Cancel();
                    cmdInsert.Dispose();
                    cmdInsert = null;
                }
                if (transaction != null) {
                    transaction.Dispose();
                    transaction = null;
                }
            }

        }

        // Wechselkurs in Dokumentköpfe
        private void UpdateDatabaseToVersion434(ProtocolHandler protocol) {

            IDbTransaction transaction = null;
            IDbCommand cmdInsert = null;

            try {

                transaction = mclsAppSettings.Connection.BeginTransaction();
                cmdInsert = mclsAppSettings.Connection.CreateCommand();
                cmdInsert.Transaction = transaction;
                cmdInsert.Connection = mclsAppSettings.Connection;

                PrepareDatabaseForUpdate(cmdInsert); //**

                // CurrencyRate is a REAL with default 0, which rows inserted later get when they
                // do not set a rate.
                cmdInsert.CommandText = "ALTER TABLE tblDocs ADD CurrencyRate REAL DEFAULT 0";
                ExecuteNonQuery(cmdInsert, protocol);

                transaction.Commit();
                ReleaseDatabaseFromUpdate(cmdInsert); //++

            } catch (Exception ex) {

                if (transaction != null)
                    transaction.Rollback();
                mclsAppSettings.ExHandler.HandleException(ex,
                    enuExHandling.ThrowException_Redirect);

            }
            finally {

                if (cmdInsert != null) {
                    cmdInsert.Cancel();
                    cmdInsert.Dispose();
                    cmdInsert = null;
                }
                if (transaction != null) {
                    transaction.Dispose();
                    transaction = null;
                }
            }

        }

        // Fremdschlüssel in tblInstruments_Movements löschen
        private void UpdateDatabaseToVersion435(ProtocolHandler protocol) {

            // Unlike the other steps, the command is created only inside the true branch, so on
            // the false path it stays null and the finally block skips it.
            IDbTransaction transaction = null;
            IDbCommand cmdInsert = null;

            try {

                // The transaction is begun first so that the foreign-key lookup below can run
                // within it.
                transaction = mclsAppSettings.Connection.BeginTransaction();

                // Fremdschlüssel nur löschen, wenn er vorhanden ist
                switch (SDDBConnection.GetTableForeignKeys(mclsAppSettings.Connection,
                               transaction, "tblInstruments_Movements").Contains("FK_tblInstruments_Movements_tblInstruments")) {

                    // Reached when the key list GetTableForeignKeys returns contains this exact
                    // constraint name; PrepareDatabaseForUpdate and ReleaseDatabaseFromUpdate are
                    // called only on this path.
                    case true:

                        cmdInsert = mclsAppSettings.Connection.CreateCommand();
                        cmdInsert.Transaction = transaction;
                        cmdInsert.Connection = mclsAppSettings.Connection;

                        PrepareDatabaseForUpdate(cmdInsert); //**

                        // Access and the SQL Server variants drop a foreign key with DROP
                        // CONSTRAINT, while MySQL needs DROP FOREIGN KEY.
                        switch (mclsAppSettings.DatabaseType) {

                            case SupportedDatabases.MicrosoftAccess:
                            case SupportedDatabases.MicrosoftSqlServer:
                            case SupportedDatabases.OleDbSqlServer:
                            case SupportedDatabases.OdbcMsSqlServerDriver:

                                cmdInsert.CommandText = "ALTER TABLE tblInstruments_Movements DROP CONSTRAINT FK_tblInstruments_Movements_tblInstruments";
                                ExecuteNonQuery(cmdInsert, protocol);
                                break;

                            case SupportedDatabases.MySqlWithODBC:

                                cmdInsert.CommandText = "ALTER TABLE tblInstruments_Movements DROP FOREIGN KEY FK_tblInstruments_Movements_tblInstruments";
                                ExecuteNonQuery(cmdInsert, protocol);
                                break;
                        }

                        transaction.Commit();
                        ReleaseDatabaseFromUpdate(cmdInsert); //++

                        break;

                    // No change is needed here: no command is created, and the transaction is
                    // neither committed nor rolled back but only disposed in the finally block.
                    case false:
                        
                        break;
                }

            } catch (Exception ex) {

                if (transaction != null)
                    transaction.Rollback();
                mclsAppSettings.ExHandler.HandleException(ex,
                    enuExHandling.ThrowException_Redirect);

            }
            finally {

                if (cmdInsert != null) {
                    cmdInsert.Cancel();
                    cmdInsert.Dispose();
                    cmdInsert = null;
                }
                if (transaction != null) {
                    transaction.Dispose();
                    transaction = null;
                }
            }

        }

        // Zusatzfeld in tblDocs_Ids für zusätzliche Dateinamen
        private void UpdateDatabaseToVersion436(ProtocolHandler protocol) {

            IDbTransaction transaction = null;
            IDbCommand cmdInsert = null;

            try {

                transaction = mclsAppSettings.Connection.BeginTransaction();
                cmdInsert = mclsAppSettings.Connection.CreateCommand();
                cmdInsert.Transaction = transaction;
                cmdInsert.Connection = mclsAppSettings.Connection;

                PrepareDatabaseForUpdate(cmdInsert); //**

                // In Access DDL, TEXT denotes a short text field, so MEMO is used for the long
                // list of extra file names; the other dialects use TEXT, which holds large
                // strings.
                if (mclsAppSettings.DatabaseType == SupportedDatabases.MicrosoftAccess)
                    cmdInsert.CommandText = "ALTER TABLE tblDocs_Ids ADD AdditionalFiles MEMO NULL";
                else
                    cmdInsert.CommandText = "ALTER TABLE tblDocs_Ids ADD AdditionalFiles TEXT NULL";

                // Runs whichever of the two ALTER statements the branch above chose.
                ExecuteNonQuery(cmdInsert, protocol);

                transaction.Commit();
                ReleaseDatabaseFromUpdate(cmdInsert); //++

            } catch (Exception ex) {

                if (transaction != null)
                    transaction.Rollback();
                mclsAppSettings.ExHandler.HandleException(ex,
                    enuExHandling.ThrowException_Redirect);

            }
            finally {

                if (cmdInsert != null) {
                    cmdInsert.Cancel();
                    cmdInsert.Dispose();
                    cmdInsert = null;
                }
                if (transaction != null) {
                    transaction.Dispose();
                    transaction = null;
                }
            }

        }

        // Shop-Verwaltung für IDS-Webshop-Connect
        private void UpdateDatabaseToVersion441(ProtocolHandler protocol) {

            IDbTransaction transaction = null;
            IDbCommand cmdInsert = null;

            try {

                transaction = mclsAppSettings.Connection.BeginTransaction();
                cmdInsert = mclsAppSettings.Connection.CreateCommand();
                cmdInsert.Transaction = transaction;
                cmdInsert.Connection = mclsAppSettings.Connection;

                PrepareDatabaseForUpdate(cmdInsert); //**

                // Both branches create the shop table, then the user table, then the constraint
                // between them; the constraint references both tables, so this order is required.
                switch (mclsAppSettings.DatabaseType) {

                    case SupportedDatabases.MicrosoftAccess:
                    case SupportedDatabases.MicrosoftSqlServer:
                    case SupportedDatabases.OleDbSqlServer:
                    case SupportedDatabases.OdbcMsSqlServerDriver:

                        cmdInsert.CommandText = "CREATE TABLE tblIDS_Shops " +
                                        "(IdAuto INT IDENTITY PRIMARY KEY," +
                                        "IdShop VARCHAR(15) NULL, " +
                                        "WebShopUrl VARCHAR(250) NULL, " +
                                        "IDSShopUrl VARCHAR(250) NULL," +
                                        "IdAdress VARCHAR(15) NULL, " +
                                        "PathUpload VARCHAR(150) NULL, " +
                                        "PathDownload VARCHAR(150) NULL," +
                                        "Version VARCHAR(10) NULL, " +
                                        "Description VARCHAR(50) NULL)";
                        ExecuteNonQuery(cmdInsert, protocol);

                        // Password is wrapped in square brackets in this branch to quote it as an
                        // identifier, while the MySQL branch below writes it bare.
                        cmdInsert.CommandText = "CREATE TABLE tblIDS_Users " +
                                        "(IdAuto INT IDENTITY PRIMARY KEY," +
                                        "IdAutoShop INT DEFAULT 0, " +
                                        "UserName VARCHAR(50) NULL, " +
                                        "[Password] VARCHAR(50) NULL," +
                                        "CustomerId VARCHAR(50) NULL, " +
                                        "Description VARCHAR(50) NULL)";
                        ExecuteNonQuery(cmdInsert, protocol);

                        // Each user row points at its shop through IdAutoShop, which references
                        // tblIDS_Shops.IdAuto.
                        cmdInsert.CommandText = "ALTER TABLE tblIDS_Users ADD CONSTRAINT FK_tblIDS_Users_tblIDS_Shops " +
                            "FOREIGN KEY  ([IdAutoShop]) REFERENCES tblIDS_Shops ([IdAuto])";
                        ExecuteNonQuery(cmdInsert, protocol);

                        break;

                    case SupportedDatabases.MySqlWithODBC:

                        cmdInsert.CommandText = "CREATE TABLE tblIDS_Shops " +
                                        "(IdAuto INT AUTO_INCREMENT PRIMARY KEY," +
                                        "IdShop VARCHAR(15) NULL, " +
                                        "WebShopUrl VARCHAR(250) NULL, " +
                                        "IDSShopUrl VARCHAR(250) NULL," +
                                        "IdAdress VARCHAR(15) NULL, " +
                                        "PathUpload VARCHAR(150) NULL, " +
                                        "PathDownload VARCHAR(150) NULL," +
                                        "Version VARCHAR(10) NULL, " +
                                        "Description VARCHAR(50) NULL) ENGINE=InnoDB";
                        ExecuteNonQuery(cmdInsert, protocol);

                        cmdInsert.CommandText = "CREATE TABLE tblIDS_Users " +
                                        "(IdAuto INT AUTO_INCREMENT PRIMARY KEY," +
                                        "IdAutoShop INT DEFAULT 0, " +
                                        "UserName VARCHAR(50) NULL, " +
                                        "Password VARCHAR(50) NULL," +
                                        "CustomerId VARCHAR(50) NULL, " +
                                        "Description VARCHAR(50) NULL) ENGINE=InnoDB";
                        ExecuteNonQuery(cmdInsert, protocol);

                        // MySQL quotes the column names with backticks, where the other branch
                        // uses square brackets.
                        cmdInsert.CommandText = "ALTER TABLE tblIDS_Users ADD CONSTRAINT FK_tblIDS_Users_tblIDS_Shops FOREIGN KEY " +
                            " (`IdAutoShop`) REFERENCES tblIDS_Shops (`IdAuto`)";
                        ExecuteNonQuery(cmdInsert, protocol);

                        break;
                }

                transaction.Commit();
                ReleaseDatabaseFromUpdate(cmdInsert); //++

            } catch (Exception ex) {

                if (transaction != null)
                    transaction.Rollback();
                mclsAppSettings.ExHandler.HandleException(ex,
                    enuExHandling.ThrowException_Redirect);

            }
            finally {

                if (cmdInsert != null) {
                    cmdInsert.Cancel();
                    cmdInsert.Dispose();
                    cmdInsert = null;
                }
                if (transaction != null) {
                    transaction.Dispose();
                    transaction = null;
                }
            }

        }

        // Kennzeichen für Mailversand und Rechnung in tblDocs
        private void UpdateDatabaseToVersion442(ProtocolHandler protocol) {

            IDbTransaction transaction = null;
            IDbCommand cmdInsert = null;

            try {

                transaction = mclsAppSettings.Connection.BeginTransaction();
                cmdInsert = mclsAppSettings.Connection.CreateCommand();
                cmdInsert.Transaction = transaction;
                cmdInsert.Connection = mclsAppSettings.Connection;

                PrepareDatabaseForUpdate(cmdInsert); // ***

                // SentAsMail and HasInvoice are two BIT DEFAULT 0 flags on the document header,
                // added one after the other in the same transaction.
                cmdInsert.CommandText = "ALTER TABLE tblDocs ADD SentAsMail BIT DEFAULT 0";
                ExecuteNonQuery(cmdInsert, protocol);

                cmdInsert.CommandText = "ALTER TABLE tblDocs ADD HasInvoice BIT DEFAULT 0";
                ExecuteNonQuery(cmdInsert, protocol);

                transaction.Commit();
                ReleaseDatabaseFromUpdate(cmdInsert); //++

            } catch (Exception ex) {

                if (transaction != null)
                    transaction.Rollback();
                mclsAppSettings.ExHandler.HandleException(ex,
                    enuExHandling.ThrowException_Redirect);

            }
            finally {

                if (cmdInsert != null) {
                    cmdInsert.Cancel();
                    cmdInsert.Dispose();
                    cmdInsert = null;
                }
                if (transaction != null) {
                    transaction.Dispose();
                    transaction = null;
                }
            }

        }

        #endregion

        #region Sp4291 - Gutschriften mit Rechnung

        // Korrekturbuchung für den Umsatzzähler der Signatur hinzufügen
        private void UpdateDatabaseToVersion443(ProtocolHandler protocol) {

            IDbTransaction transaction = null;
            IDbCommand cmdInsert = null;

            try {

                transaction = mclsAppSettings.Connection.BeginTransaction();
                cmdInsert = mclsAppSettings.Connection.CreateCommand();
                cmdInsert.Transaction = transaction;
                cmdInsert.Connection = mclsAppSettings.Connection;

                PrepareDatabaseForUpdate(cmdInsert); // ***

                // Writes one marker row into the cash-box protocol. The company, document type,
                // document, clerk, both amounts, cash box and counter are all 0, TypeOfBooking is
                // 'Bemerkung', and the description names the counter correction. Both date columns
                // come from DateTime.Now, read separately for each and turned by CSqlDateTime into
                // the literal form for the database type.
                cmdInsert.CommandText = "INSERT INTO tblVouchersCB_Protocoll (IdCompany,IdDocType,IdDoc,DateOfBooking,TypeOfBooking,IdClerk,DocDate,GrossAmount,NetAmount,Description,IDCashBox,CurrentCounter) VALUES " +
                    "(0,0,0," + DataHandler.CSqlDateTime(DateTime.Now, mclsAppSettings.mDatabaseType) + ",'Bemerkung',0," + DataHandler.CSqlDateTime(DateTime.Now, mclsAppSettings.mDatabaseType) + ",0,0,'Korrektur des Umsatzzählers in der Signatur (Version 4.4.3)', 0, 0)";
                // The row goes through the step's transaction, so it is kept only if the commit
                // below succeeds.
                ExecuteNonQuery(cmdInsert, protocol);

                transaction.Commit();
                ReleaseDatabaseFromUpdate(cmdInsert); //++

            } catch (Exception ex) {

                if (transaction != null)
                    transaction.Rollback();
                mclsAppSettings.ExHandler.HandleException(ex,
                    enuExHandling.ThrowException_Redirect);

            }
            finally {

                if (cmdInsert != null) {
                    cmdInsert.Cancel();
                    cmdInsert.Dispose();
                    cmdInsert = null;
                }
                if (transaction != null) {
                    transaction.Dispose();
                    transaction = null;
                }
            }

        }

        #endregion

        #region Sp4372 - Tages- u. Monatsumsatzbericht als AddOn

        // Zusatzinformationen in tblFileAttachments
        private void UpdateDatabaseToVersion445(ProtocolHandler protocol) {

            IDbTransaction transaction = null;
            IDbCommand cmdInsert = null;

            try {

                transaction = mclsAppSettings.Connection.BeginTransaction();
                cmdInsert = mclsAppSettings.Connection.CreateCommand();
                cmdInsert.Transaction = transaction;
                cmdInsert.Connection = mclsAppSettings.Connection;

                PrepareDatabaseForUpdate(cmdInsert); // ***

                // Same MEMO versus TEXT split as in 436; UpdateDatabaseToVersion447 drops this
                // column again and relies on this step having run.
                if (mclsAppSettings.DatabaseType == SupportedDatabases.MicrosoftAccess)

                    cmdInsert.CommandText = "ALTER TABLE tblFileAttachments ADD AdditionalInfo MEMO NULL";
                
                else

                    cmdInsert.CommandText = "ALTER TABLE tblFileAttachments ADD AdditionalInfo TEXT NULL";
                
                ExecuteNonQuery(cmdInsert, protocol);

                transaction.Commit();
                ReleaseDatabaseFromUpdate(cmdInsert); //++

            } catch (Exception ex) {

                if (transaction != null)
                    transaction.Rollback();
                mclsAppSettings.ExHandler.HandleException(ex,
                    enuExHandling.ThrowException_Redirect);

            }
            finally {

                if (cmdInsert != null) {
                    cmdInsert.Cancel();
                    cmdInsert.Dispose();
                    cmdInsert = null;
                }
                if (transaction != null) {
                    transaction.Dispose();
                    transaction = null;
                }
            }

        }


        #endregion

        #region Sp4441 - Korrekturen nach Release (Anzahlungsrechnungen, Stornos im Verzeichnis der Dok.-Typen

        // Neue Dokumenttypen
        private void UpdateDatabaseToVersion446(ProtocolHandler protocol) {

            IDbTransaction transaction = null;
            IDbCommand cmdInsert = null;

            try {

                transaction = mclsAppSettings.Connection.BeginTransaction();
                cmdInsert = mclsAppSettings.Connection.CreateCommand();
                cmdInsert.Transaction = transaction;
                cmdInsert.Connection = mclsAppSettings.Connection;

                PrepareDatabaseForUpdate(cmdInsert); // ***

                //Anzahlungsrechnung
                cmdInsert.CommandText = "INSERT INTO tblDocs_Specifications (ID, IdDocType, Description) " +
                    "VALUES (3011, 30, 'Anzahlungsrechnung')";
                ExecuteNonQuery(cmdInsert, protocol);

                // Reuses the same command for a count query; it stays bound to the transaction, so
                // it sees the 3011 row written just above.
                cmdInsert.CommandText = "SELECT COUNT(ID) FROM tblDocs_Specifications WHERE ID = 3014";

                // ExecuteScalar is called on the command directly, not through the ExecuteNonQuery
                // helper, and CInt turns the count into an int. A result of 1 means an ID 3014 row
                // already exists and the insert is skipped; 0 means the row is added with
                // IdDocType 30.
                if (DataHandler.CInt(cmdInsert.ExecuteScalar()) == 0) {
                    //Stornorechnung
                    cmdInsert.CommandText = "INSERT INTO tblDocs_Specifications (ID, IdDocType, Description) " +
                        "VALUES (3014, 30, 'Stornorechnung')";
                    ExecuteNonQuery(cmdInsert, protocol);
                }


                transaction.Commit();
                ReleaseDatabaseFromUpdate(cmdInsert); //++

            } catch (Exception ex) {

                if (transaction != null)
                    transaction.Rollback();
                mclsAppSettings.ExHandler.HandleException(ex,
                    enuExHandling.ThrowException_Redirect);

            }
            finally {

                if (cmdInsert != null) {
                    cmdInsert.Cancel();
                    cmdInsert.Dispose();
                    cmdInsert = null;
                }
                if (transaction != null) {
                    transaction.Dispose();
                    transaction = null;
                }
            }

        }

        // Änderungen in der Tabelle tblFileAttachments 
        private void UpdateDatabaseToVersion447(ProtocolHandler protocol) {

            IDbTransaction transaction = null;
            IDbCommand cmdInsert = null;

            try {

                transaction = mclsAppSettings.Connection.BeginTransaction();
                cmdInsert = mclsAppSettings.Connection.CreateCommand();
                cmdInsert.Transaction = transaction;
                cmdInsert.Connection = mclsAppSettings.Connection;

                PrepareDatabaseForUpdate(cmdInsert); // ***

                // Removes the AdditionalInfo column added in 445, then adds five nullable
                // 100-character FreeField columns in its place.
                cmdInsert.CommandText = "ALTER TABLE tblFileAttachments DROP COLUMN AdditionalInfo";
                ExecuteNonQuery(cmdInsert, protocol);

                cmdInsert.CommandText = "ALTER TABLE tblFileAttachments ADD FreeField1 VARCHAR(100) NULL";
                ExecuteNonQuery(cmdInsert, protocol);
                cmdInsert.CommandText = "ALTER TABLE tblFileAttachments ADD FreeField2 VARCHAR(100) NULL";
                ExecuteNonQuery(cmdInsert, protocol);
                cmdInsert.CommandText = "ALTER TABLE tblFileAttachments ADD FreeField3 VARCHAR(100) NULL";
                ExecuteNonQuery(cmdInsert, protocol);
                cmdInsert.CommandText = "ALTER TABLE tblFileAttachments ADD FreeField4 VARCHAR(100) NULL";
                ExecuteNonQuery(cmdInsert, protocol);
                cmdInsert.CommandText = "ALTER TABLE tblFileAttachments ADD FreeField5 VARCHAR(100) NULL";
                ExecuteNonQuery(cmdInsert, protocol);

                // A database type not listed here skips the data rewrite, but the column changes
                // above are still committed.
                switch (mclsAppSettings.DatabaseType) {
                    // Access joins strings with + and tests IsNumeric(...) = True. For example,
                    // SourceID 'OBJ1 ' with Details '3' becomes SourceID 'OBJ1|3', SourceField
                    // 'ID|Line' and Details ''. Only rows from tblObjects_Details with IdAuto
                    // above 0 are touched.
                    case SupportedDatabases.MicrosoftAccess:
                        cmdInsert.CommandText = "UPDATE tblFileAttachments SET SourceField = 'ID|Line',   " +
                            "SourceID = RTRIM(SourceID) + '|' + RTRIM(Details), Details = '' WHERE SourceTable = 'tblObjects_Details' AND IdAuto > 0 AND IsNumeric(Details) = True";
                        ExecuteNonQuery(cmdInsert, protocol);
                    break;

                    // On the SQL Server variants, Details is passed through Convert(varchar, ...)
                    // before RTRIM and IsNumeric, and IsNumeric returns 1 rather than a boolean;
                    // Convert without a length yields at most 30 characters.
                    case SupportedDatabases.MicrosoftSqlServer:
                    case SupportedDatabases.OleDbSqlServer:
                    case SupportedDatabases.OdbcMsSqlServerDriver:
					
                        cmdInsert.CommandText = "UPDATE tblFileAttachments SET SourceField = 'ID|Line', " +
                            "SourceID = RTRIM(SourceID) + '|' + RTRIM(Convert(varchar, Details)), Details = '' WHERE SourceTable = 'tblObjects_Details' AND IdAuto > 0 AND IsNumeric(RTRIM(Convert(varchar, Details))) = 1";
                        ExecuteNonQuery(cmdInsert, protocol);
                    break;

                    // MySQL needs CONCAT because + there adds numbers instead of joining strings.
                    // REGEXP '^[0-9]+$' accepts only unsigned digit strings, whereas IsNumeric in
                    // the other branches also accepts forms such as '-2' or '1.5'.
                    case SupportedDatabases.MySqlWithODBC:

                        cmdInsert.CommandText = "UPDATE tblFileAttachments SET SourceField = 'ID|Line', " +
                            "SourceID = CONCAT(RTRIM(SourceID), '|', RTRIM(Details)), Details = '' WHERE SourceTable = 'tblObjects_Details' AND IdAuto > 0 AND Details REGEXP('(^[0-9]+$)')";
                        ExecuteNonQuery(cmdInsert, protocol);
                        break;
                }

                transaction.Commit();
                // ReleaseDatabaseFromUpdate gets the same command that ran the rewrite, which is
                // still bound to the now committed transaction.
                ReleaseDatabaseFromUpdate(cmdInsert); //++

            } catch (Exception ex) {

                if (transaction != null)
                    transaction.Rollback();
                mclsAppSettings.ExHandler.HandleException(ex,
                    enuExHandling.ThrowException_Redirect);

            }
            finally {

                if (cmdInsert != null) {
                    cmdInsert.Cancel();
                    cmdInsert.Dispose();
                    cmdInsert = null;
                }
                if (transaction != null) {
                    transaction.Dispose();
                    transaction = null;
                }
            }

        }

        #endregion

        #region Sp4444 - DMS-Admin statt DMOD-Admin

        // Änderungen in der Tabelle tblFileAttachments
        private void UpdateDatabaseToVersion448(ProtocolHandler protocol) {

            IDbTransaction transaction = null;
            IDbCommand cmdInsert = null;

            try {

                transaction = mclsAppSettings.Connection.BeginTransaction();
                cmdInsert = mclsAppSettings.Connection.CreateCommand();
                cmdInsert.Transaction = transaction;
                cmdInsert.Connection = mclsAppSettings.Connection;

                PrepareDatabaseForUpdate(cmdInsert); // ***

                // Felder hinzufügen
                cmdInsert.CommandText = "ALTER TABLE tblFileAttachments ADD UserCreated VARCHAR(6) NULL";
                // UserCreated holds up to 6 characters and DateCreated is nullable, so every
                // attachment that existed before this step has neither set.
                ExecuteNonQuery(cmdInsert, protocol);
                cmdInsert.CommandText = "ALTER TABLE tblFileAttachments ADD DateCreated DATETIME NULL";
                ExecuteNonQuery(cmdInsert, protocol);
                // IdState defaults to 0 for rows inserted later without a state.
                cmdInsert.CommandText = "ALTER TABLE tblFileAttachments ADD IdState INT DEFAULT 0";
                ExecuteNonQuery(cmdInsert, protocol);
                // The column name is passed through EscapeSqlField with the database type, so it
                // is quoted in the form that dialect expects before the ALTER runs.
                cmdInsert.CommandText = "ALTER TABLE tblFileAttachments ADD " + DataHandler.EscapeSqlField("Version", mclsAppSettings.mDatabaseType) + " VARCHAR(25) NULL";
                ExecuteNonQuery(cmdInsert, protocol);
                
                transaction.Commit();
                ReleaseDatabaseFromUpdate(cmdInsert); //++

            } catch (Exception ex) {

                if (transaction != null)
                    transaction.Rollback();
                mclsAppSettings.ExHandler.HandleException(ex,
                    enuExHandling.ThrowException_Redirect);

            }
            finally {

                if (cmdInsert != null) {
                    cmdInsert.Cancel();
                    cmdInsert.Dispose();
                    cmdInsert = null;
                }
                if (transaction != null) {
                    transaction.Dispose();
                    transaction = null;
                }
            }

        }

        #endregion

    }
}
