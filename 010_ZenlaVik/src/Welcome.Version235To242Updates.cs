using System;
using System.Windows.Forms;
using System.Data;
using AlneZo;
using SDHelpers;
using System.ComponentModel;
using SDDataHandler;
using System.Data.SqlClient;
using System.ServiceProcess;
using SDGlobalSettings;
using TorriZa;
using ZallaFen;

namespace ZenlaVik
{
    public partial class Welcome
    {
        #region Datenbankupdate, Private

        /// <summary>
        /// Adds bank, accounting, discount and appellation columns to tblAdress and seeds three
        /// APPELATION rows in tblConstants, all inside one transaction so a failure leaves none of
        /// them applied.
        /// </summary>
        private void UpdateDatabaseToVersion235(ZallaFen.ProtocolHandler protocol)
        {
            // Both start as null so the catch and finally blocks can tell how far setup got; if
            // BeginTransaction itself throws, there is nothing to roll back or dispose.
            IDbTransaction localTransaction = null;
            IDbCommand localCommand = null;
            try
            {
                // Nothing in this method opens the connection, so it has to be open already; the
                // transaction lives on that shared connection for the whole method.
                localTransaction = mclsAppSettings.Connection.BeginTransaction();

                localCommand = mclsAppSettings.Connection.CreateCommand();
                // ADO.NET providers such as SqlClient refuse to run a command on a connection with
                // a pending local transaction unless the command's Transaction is set, so this
                // assignment has to come before any statement runs.
                localCommand.Transaction = localTransaction;
                localCommand.Connection = mclsAppSettings.Connection;

                // The command is handed over already enlisted, so anything
                // PrepareDatabaseForUpdate runs through it belongs to the same transaction and is
                // undone with it on rollback.
                PrepareDatabaseForUpdate(localCommand);

                // Each column is added in its own statement, reusing the same command object; only
                // CommandText changes between calls.
                localCommand.CommandText = "ALTER TABLE tblAdress ADD IBAN VARCHAR(50) NULL";
                ExecuteNonQuery(localCommand, protocol);

                localCommand.CommandText = "ALTER TABLE tblAdress ADD SWIFT VARCHAR(50) NULL";
                ExecuteNonQuery(localCommand, protocol);

                localCommand.CommandText = "ALTER TABLE tblAdress ADD BIC VARCHAR(50) NULL";
                ExecuteNonQuery(localCommand, protocol);

                localCommand.CommandText = "ALTER TABLE tblAdress ADD AccountingNumber VARCHAR(50) NULL";
                ExecuteNonQuery(localCommand, protocol);

                localCommand.CommandText = "ALTER TABLE tblAdress ADD BankNumber VARCHAR(10) NULL";
                ExecuteNonQuery(localCommand, protocol);

                localCommand.CommandText = "ALTER TABLE tblAdress ADD BankName VARCHAR(50) NULL";
                ExecuteNonQuery(localCommand, protocol);

                // Unlike the neighbouring columns, this one is declared with a default of 0 and
                // without an explicit NULL keyword.
                localCommand.CommandText = "ALTER TABLE tblAdress ADD AdressRebat REAL DEFAULT 0";
                ExecuteNonQuery(localCommand, protocol);

                localCommand.CommandText = "ALTER TABLE tblAdress ADD Appelation VARCHAR(50) NULL";
                ExecuteNonQuery(localCommand, protocol);

                // IDs follow the pattern group name, underscore, Nr padded to four digits: Nr 0
                // gives APPELATION_0000 and Nr 2 gives APPELATION_0002. The three rows supply the
                // lettering values for the APPELATION grouping.
                localCommand.CommandText = "INSERT INTO tblConstants (ID, Grouping, Nr, Lettering, Details) " +
                                           "VALUES ('APPELATION_0000', 'APPELATION', 0, 'Herr', '')";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "INSERT INTO tblConstants (ID, Grouping, Nr, Lettering, Details) " +
                                           "VALUES ('APPELATION_0001', 'APPELATION', 1, 'Frau', '')";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "INSERT INTO tblConstants (ID, Grouping, Nr, Lettering, Details) " +
                                           "VALUES ('APPELATION_0002', 'APPELATION', 2, 'Firma', '')";
                ExecuteNonQuery(localCommand, protocol);

                // Commit is reached only when every statement above succeeded; any throw jumps to
                // the catch block and no partial change is kept.
                localTransaction.Commit();

                // Runs only after a successful commit, so it is skipped whenever any earlier step
                // throws.
                ReleaseDatabaseFromUpdate(localCommand);
            }
            catch (Exception ex)
            {
                // The transaction is null only if BeginTransaction threw; otherwise the rollback
                // undoes every statement issued through the command, including the preparation
                // step.
                if (localTransaction != null)
                {
                    localTransaction.Rollback();
                }
                // The exception is shown to the user and then swallowed; the method returns
                // normally, so code calling the update sequence keeps going.
                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.ShowMessage);
            }
            finally
            {
                if (localCommand != null)
                {
                    // The command is cancelled and disposed on every path, success or failure,
                    // before the transaction it was bound to is disposed.
                    localCommand.Cancel();
                    localCommand.Dispose();
                    localCommand = null;
                }

                if (localTransaction != null)
                {
                    // Disposing the transaction after commit or rollback only releases its
                    // resources; the outcome has already been settled above.
                    localTransaction.Dispose();
                    localTransaction = null;
                }
            }
        }

        /// <summary>
        /// Adds one flag column to tblDocs, using the same transaction, preparation, commit and
        /// error pattern as the other version steps.
        /// </summary>
        private void UpdateDatabaseToVersion236(ZallaFen.ProtocolHandler protocol)
        {
            IDbTransaction localTransaction = null;
            IDbCommand localCommand = null;
            try
            {
                localTransaction = mclsAppSettings.Connection.BeginTransaction();

                localCommand = mclsAppSettings.Connection.CreateCommand();
                localCommand.Transaction = localTransaction;
                localCommand.Connection = mclsAppSettings.Connection;

                PrepareDatabaseForUpdate(localCommand);

                // The new BIT column is declared with a default of 0.
                localCommand.CommandText = "ALTER TABLE tblDocs ADD DocsShowRebatInPiecePrice BIT DEFAULT 0";
                ExecuteNonQuery(localCommand, protocol);

                localTransaction.Commit();

                ReleaseDatabaseFromUpdate(localCommand);
            }
            catch (Exception ex)
            {
                if (localTransaction != null)
                {
                    localTransaction.Rollback();
                }
                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.ShowMessage);
            }
            finally
            {
                if (localCommand != null)
                {
                    localCommand.Cancel();
                    localCommand.Dispose();
                    localCommand = null;
                }

                if (localTransaction != null)
                {
                    localTransaction.Dispose();
                    localTransaction = null;
                }
            }
        }

        /// <summary>
        /// Introduces per-country VAT rates and a tblVAT_Settings lookup table, widens tblDocs.VAT1
        /// to hold setting IDs, then rewrites existing documents, document details and articles to
        /// point at the new settings. The statement order matters: the type change on VAT1 has to
        /// precede the UPDATEs that write setting IDs into it.
        /// </summary>
        private void UpdateDatabaseToVersion237(ZallaFen.ProtocolHandler protocol)
        {
            IDbTransaction localTransaction = null;
            IDbCommand localCommand = null;
            try
            {
                localTransaction = mclsAppSettings.Connection.BeginTransaction();

                localCommand = mclsAppSettings.Connection.CreateCommand();
                localCommand.Transaction = localTransaction;
                localCommand.Connection = mclsAppSettings.Connection;

                PrepareDatabaseForUpdate(localCommand);

                // Five REAL rate columns are added to tblCountries; they are filled further down
                // by country number.
                localCommand.CommandText = "ALTER TABLE tblCountries ADD VAT1 REAL DEFAULT 0";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblCountries ADD VAT2 REAL DEFAULT 0";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblCountries ADD VAT3 REAL DEFAULT 0";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblCountries ADD VAT4 REAL DEFAULT 0";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblCountries ADD VAT5 REAL DEFAULT 0";
                ExecuteNonQuery(localCommand, protocol);

                // The table is created without its Description column; that column is added next
                // because its long-text type depends on the database type.
                localCommand.CommandText = "CREATE TABLE tblVAT_Settings " +
                                           "(ID VARCHAR(15) NOT NULL," +
                                           "ShortText VARCHAR(50) NOT NULL," +
                                           "VATSetting1 INT DEFAULT 0," +
                                           "VATSetting2 INT DEFAULT 0," +
                                           "VATSetting3 INT DEFAULT 0," +
                                           "VATSetting4 INT DEFAULT 0," +
                                           "VATSetting5 INT DEFAULT 0)";
                ExecuteNonQuery(localCommand, protocol);

                // Access gets MEMO; every other database type gets TEXT. The same choice is
                // repeated for each long-text column in these updates.
                if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Access)
                {
                    localCommand.CommandText = "ALTER TABLE tblVAT_Settings ADD Description MEMO";
                }
                else
                {
                    localCommand.CommandText = "ALTER TABLE tblVAT_Settings ADD Description TEXT";
                }
                ExecuteNonQuery(localCommand, protocol);

                // The primary key is added in a separate statement once the table and all its
                // columns exist.
                localCommand.CommandText = "ALTER TABLE tblVAT_Settings " +
                                           "ADD CONSTRAINT PK_tblVAT_Settings PRIMARY KEY (ID)";
                ExecuteNonQuery(localCommand, protocol);

                // Widens tblDocs.VAT1 to VARCHAR(15), the same width as tblVAT_Settings.ID, so it
                // can hold the setting IDs written below. Access, MSSQL and both btrieve types use
                // ALTER COLUMN syntax, while MaxDB uses MODIFY.
                switch (mclsAppSettings.DatabaseType)
                {
                    case DataHandler.SupportedDatabases.Access:
                    case DataHandler.SupportedDatabases.MSSQL:
                    case DataHandler.SupportedDatabases.btrieve:
                    case DataHandler.SupportedDatabases.btrieve64:
                        localCommand.CommandText = "ALTER TABLE tblDocs ALTER COLUMN VAT1 VARCHAR(15) NULL";
                        break;
                    case DataHandler.SupportedDatabases.MaxDB:
                        localCommand.CommandText = "ALTER TABLE tblDocs MODIFY VAT1 VARCHAR(15) NULL";
                        break;
                }
                ExecuteNonQuery(localCommand, protocol);

                // Five settings are seeded with IDs '10' to '50'. Settings '10' and '30' carry the
                // values 1 to 5 in VATSetting1 to VATSetting5, while '20', '40' and '50' carry 0
                // in all five.
                localCommand.CommandText = "INSERT INTO tblVAT_Settings (ID, ShortText, VATSetting1, VATSetting2, VATSetting3, VATSetting4, VATSetting5, Description) VALUES ('10', 'Inland mit UST (Lieferungen und Leistungen)', 1, 2, 3, 4, 5, '')";
                ExecuteNonQuery(localCommand, protocol);

                localCommand.CommandText = "INSERT INTO tblVAT_Settings (ID, ShortText, VATSetting1, VATSetting2, VATSetting3, VATSetting4, VATSetting5, Description) VALUES ('20', 'Lieferungen I.G. steuerfrei', 0, 0, 0, 0, 0, '')";
                ExecuteNonQuery(localCommand, protocol);

                localCommand.CommandText = "INSERT INTO tblVAT_Settings (ID, ShortText, VATSetting1, VATSetting2, VATSetting3, VATSetting4, VATSetting5, Description) VALUES ('30', 'Lieferungen in EU, Drittländer steuerpflichtig', 1, 2, 3, 4, 5, '')";
                ExecuteNonQuery(localCommand, protocol);

                localCommand.CommandText = "INSERT INTO tblVAT_Settings (ID, ShortText, VATSetting1, VATSetting2, VATSetting3, VATSetting4, VATSetting5, Description) VALUES ('40', 'Bauleistungen – § 19 (1a) USTG.', 0, 0, 0, 0, 0, '')";
                ExecuteNonQuery(localCommand, protocol);

                localCommand.CommandText = "INSERT INTO tblVAT_Settings (ID, ShortText, VATSetting1, VATSetting2, VATSetting3, VATSetting4, VATSetting5, Description) VALUES ('50', 'Leistungen EU, Drittland, § 19 (1) USTG', 0, 0, 0, 0, 0, '')";
                ExecuteNonQuery(localCommand, protocol);

                // Rates are set for the countries numbered 0, 40 and 171, e.g. Nr 40 gets VAT2 = 7
                // and VAT3 = 19, with VAT1, VAT4 and VAT5 at 0.
                localCommand.CommandText = "UPDATE tblCountries SET VAT1 = 0, VAT2 = 10, VAT3 = 20, VAT4 = 0, VAT5 = 0 WHERE Nr = 0";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "UPDATE tblCountries SET VAT1 = 0, VAT2 = 7, VAT3 = 19, VAT4 = 0, VAT5 = 0 WHERE Nr = 40";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "UPDATE tblCountries SET VAT1 = 0, VAT2 = 6.5 , VAT3 = 7.6, VAT4 = 0, VAT5 = 0 WHERE Nr = 171";
                ExecuteNonQuery(localCommand, protocol);
                // This WHERE clause is the complement of the three above, so every other country
                // gets all five rates set to 0. Rows whose Nr is NULL match none of the four
                // statements, because comparing NULL with <> yields unknown.
                localCommand.CommandText = "UPDATE tblCountries SET VAT1 = 0, VAT2 = 0 , VAT3 = 0, VAT4 = 0, VAT5 = 0 WHERE Nr <> 171 AND Nr <> 40 AND Nr <> 0";
                ExecuteNonQuery(localCommand, protocol);

                // Access needs the UPDATE ... INNER JOIN ... SET form for updating through a join;
                // the else branch uses UPDATE ... SET ... FROM instead.
                if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Access)
                {
                    // Maps each document to a VAT setting by its recipient's country: country 0
                    // gives VAT1 = 10, country 40 gives 20, country 171 gives 30. These values
                    // match the setting IDs inserted above. Documents whose recipient has any
                    // other country keep their previous VAT1.
                    localCommand.CommandText = "UPDATE tblDocs INNER JOIN tblDocs_Recipients ON tblDocs.IdCompany = tblDocs_Recipients.IdCompany AND tblDocs.IdDocType = tblDocs_Recipients.IdDocType AND tblDocs.IdDoc = tblDocs_Recipients.IdDoc SET VAT1 = 10 WHERE tblDocs_Recipients.IdCountry = 0";
                    ExecuteNonQuery(localCommand, protocol);
                    localCommand.CommandText = "UPDATE tblDocs INNER JOIN tblDocs_Recipients ON tblDocs.IdCompany = tblDocs_Recipients.IdCompany AND tblDocs.IdDocType = tblDocs_Recipients.IdDocType AND tblDocs.IdDoc = tblDocs_Recipients.IdDoc SET VAT1 = 20 WHERE tblDocs_Recipients.IdCountry = 40";
                    ExecuteNonQuery(localCommand, protocol);
                    localCommand.CommandText = "UPDATE tblDocs INNER JOIN tblDocs_Recipients ON tblDocs.IdCompany = tblDocs_Recipients.IdCompany AND tblDocs.IdDocType = tblDocs_Recipients.IdDocType AND tblDocs.IdDoc = tblDocs_Recipients.IdDoc SET VAT1 = 30 WHERE tblDocs_Recipients.IdCountry = 171";
                    ExecuteNonQuery(localCommand, protocol);

                    // Sets IdVAT on document detail lines through both joins: details of documents
                    // for countries 0 or 171 get 3, details for country 40 get 0, and all others
                    // stay unchanged. Access requires the parentheses around the nested joins.
                    localCommand.CommandText = "UPDATE (tblDocs INNER JOIN tblDocs_Details ON (tblDocs.IdDoc = tblDocs_Details.IdDoc) AND (tblDocs.IdDocType = tblDocs_Details.IdDocType) AND (tblDocs.IdCompany = tblDocs_Details.IdCompany)) INNER JOIN tblDocs_Recipients ON (tblDocs.IdDoc = tblDocs_Recipients.IdDoc) AND (tblDocs.IdDocType = tblDocs_Recipients.IdDocType) AND (tblDocs.IdCompany = tblDocs_Recipients.IdCompany) SET tblDocs_Details.IdVAT = 3 WHERE tblDocs_Recipients.IdCountry = 0 OR tblDocs_Recipients.IdCountry = 171";
                    ExecuteNonQuery(localCommand, protocol);
                    localCommand.CommandText = "UPDATE (tblDocs INNER JOIN tblDocs_Details ON (tblDocs.IdDoc = tblDocs_Details.IdDoc) AND (tblDocs.IdDocType = tblDocs_Details.IdDocType) AND (tblDocs.IdCompany = tblDocs_Details.IdCompany)) INNER JOIN tblDocs_Recipients ON (tblDocs.IdDoc = tblDocs_Recipients.IdDoc) AND (tblDocs.IdDocType = tblDocs_Recipients.IdDocType) AND (tblDocs.IdCompany = tblDocs_Recipients.IdCompany) SET tblDocs_Details.IdVAT = 0 WHERE tblDocs_Recipients.IdCountry = 40";
                    ExecuteNonQuery(localCommand, protocol);
                }
                else
                {
                    // This form is used for every non-Access database type, including MSSQL, MaxDB
                    // and both btrieve types. It applies the same country-to-setting mapping as
                    // the Access branch: 0 gives 10, 40 gives 20 and 171 gives 30.
                    localCommand.CommandText = "UPDATE tblDocs SET VAT1 = 10 FROM tblDocs INNER JOIN tblDocs_Recipients ON tblDocs.IdCompany = tblDocs_Recipients.IdCompany AND tblDocs.IdDocType = tblDocs_Recipients.IdDocType AND tblDocs.IdDoc = tblDocs_Recipients.IdDoc WHERE tblDocs_Recipients.IdCountry = 0";
                    ExecuteNonQuery(localCommand, protocol);
                    localCommand.CommandText = "UPDATE tblDocs SET VAT1 = 20 FROM tblDocs INNER JOIN tblDocs_Recipients ON tblDocs.IdCompany = tblDocs_Recipients.IdCompany AND tblDocs.IdDocType = tblDocs_Recipients.IdDocType AND tblDocs.IdDoc = tblDocs_Recipients.IdDoc WHERE tblDocs_Recipients.IdCountry = 40";
                    ExecuteNonQuery(localCommand, protocol);
                    localCommand.CommandText = "UPDATE tblDocs SET VAT1 = 30 FROM tblDocs INNER JOIN tblDocs_Recipients ON tblDocs.IdCompany = tblDocs_Recipients.IdCompany AND tblDocs.IdDocType = tblDocs_Recipients.IdDocType AND tblDocs.IdDoc = tblDocs_Recipients.IdDoc WHERE tblDocs_Recipients.IdCountry = 171";
                    ExecuteNonQuery(localCommand, protocol);

                    // Applies the same detail mapping as the Access branch: IdVAT 3 for recipient
                    // countries 0 or 171 and 0 for country 40, joining on the three-part key
                    // IdCompany, IdDocType, IdDoc.
                    localCommand.CommandText = "UPDATE tblDocs_Details SET IdVAT = 3 FROM (tblDocs INNER JOIN tblDocs_Recipients ON tblDocs.IdCompany = tblDocs_Recipients.IdCompany AND tblDocs.IdDocType = tblDocs_Recipients.IdDocType AND tblDocs.IdDoc = tblDocs_Recipients.IdDoc) INNER JOIN tblDocs_Details ON tblDocs.IdCompany = tblDocs_Details.IdCompany AND tblDocs.IdDocType = tblDocs_Details.IdDocType AND tblDocs.IdDoc = tblDocs_Details.IdDoc WHERE tblDocs_Recipients.IdCountry = 0 OR tblDocs_Recipients.IdCountry = 171";
                    ExecuteNonQuery(localCommand, protocol);
                    localCommand.CommandText = "UPDATE tblDocs_Details SET IdVAT = 0 FROM (tblDocs INNER JOIN tblDocs_Recipients ON tblDocs.IdCompany = tblDocs_Recipients.IdCompany AND tblDocs.IdDocType = tblDocs_Recipients.IdDocType AND tblDocs.IdDoc = tblDocs_Recipients.IdDoc) INNER JOIN tblDocs_Details ON tblDocs.IdCompany = tblDocs_Details.IdCompany AND tblDocs.IdDocType = tblDocs_Details.IdDocType AND tblDocs.IdDoc = tblDocs_Details.IdDoc WHERE tblDocs_Recipients.IdCountry = 40";
                    ExecuteNonQuery(localCommand, protocol);
                }

                // There is no WHERE clause, so every article row gets IdVAT = 3 regardless of
                // country.
                localCommand.CommandText = "UPDATE tblArticles SET IdVAT = 3";
                // CommandTimeout is in seconds, so this allows up to 600 seconds for the article
                // update. Because the command is reused, the value stays set for anything later
                // run through it, including ReleaseDatabaseFromUpdate if that executes statements
                // on this command.
                localCommand.CommandTimeout = 600;
                ExecuteNonQuery(localCommand, protocol);

                // A single commit makes the schema changes, the seeded settings, the country rates
                // and the document remapping take effect together.
                localTransaction.Commit();

                ReleaseDatabaseFromUpdate(localCommand);
            }
            catch (Exception ex)
            {
                if (localTransaction != null)
                {
                    localTransaction.Rollback();
                }
                // As in every version step, the error is displayed and not rethrown.
                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.ShowMessage);
            }
            finally
            {
                if (localCommand != null)
                {
                    localCommand.Cancel();
                    localCommand.Dispose();
                    localCommand = null;
                }

                if (localTransaction != null)
                {
                    localTransaction.Dispose();
                    localTransaction = null;
                }
            }
        }

        /// <summary>
        /// Adds audit columns, the last user and last update time, to tblObjects_Details in one
        /// transaction.
        /// </summary>
        private void UpdateDatabaseToVersion238(ZallaFen.ProtocolHandler protocol)
        {
            IDbTransaction localTransaction = null;
            IDbCommand localCommand = null;
            try
            {
                localTransaction = mclsAppSettings.Connection.BeginTransaction();

                localCommand = mclsAppSettings.Connection.CreateCommand();
                localCommand.Transaction = localTransaction;
                localCommand.Connection = mclsAppSettings.Connection;

                PrepareDatabaseForUpdate(localCommand);

                // LastUser is a six-character string with no explicit NULL or default; LastUpdated
                // below is explicitly nullable.
                localCommand.CommandText = "ALTER TABLE tblObjects_Details ADD LastUser VARCHAR(6)";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblObjects_Details ADD LastUpdated DATETIME NULL";
                ExecuteNonQuery(localCommand, protocol);

                localTransaction.Commit();

                ReleaseDatabaseFromUpdate(localCommand);
            }
            catch (Exception ex)
            {
                if (localTransaction != null)
                {
                    localTransaction.Rollback();
                }
                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.ShowMessage);
            }
            finally
            {
                if (localCommand != null)
                {
                    localCommand.Cancel();
                    localCommand.Dispose();
                    localCommand = null;
                }

                if (localTransaction != null)
                {
                    localTransaction.Dispose();
                    localTransaction = null;
                }
            }
        }

        /// <summary>
        /// Creates the instrument and room tables together with their movement and booking tables,
        /// and adds planning and audit columns to tblEmployees_WorkingTimes. Each parent table is
        /// given its primary key before the child table's foreign key is added to reference it.
        /// </summary>
        private void UpdateDatabaseToVersion239(ZallaFen.ProtocolHandler protocol)
        {
            IDbTransaction localTransaction = null;
            IDbCommand localCommand = null;
            try
            {
                localTransaction = mclsAppSettings.Connection.BeginTransaction();

                localCommand = mclsAppSettings.Connection.CreateCommand();
                localCommand.Transaction = localTransaction;
                localCommand.Connection = mclsAppSettings.Connection;

                PrepareDatabaseForUpdate(localCommand);

                // Only the core columns go into CREATE TABLE; the long-text column and the
                // remaining columns are added in later statements.
                localCommand.CommandText = "CREATE TABLE tblInstruments " +
                                            "(ID VARCHAR(15) NOT NULL," +
                                            "DescriptionLine1 VARCHAR(50)," +
                                            "DescriptionLine2 VARCHAR(250)," +
                                            "IdSupplier VARCHAR(15)," +
                                            "LastUser VARCHAR(6)," +
                                            "LastUpdated DATETIME NULL)";
                ExecuteNonQuery(localCommand, protocol);

                if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Access)
                {
                    localCommand.CommandText = "ALTER TABLE tblInstruments ADD DescriptionDetails MEMO";
                }
                else
                {
                    localCommand.CommandText = "ALTER TABLE tblInstruments ADD DescriptionDetails TEXT";
                }
                ExecuteNonQuery(localCommand, protocol);

                // The primary key on ID has to exist before the foreign key from
                // tblInstruments_Movements is added below, because a foreign key must reference a
                // primary or unique key.
                localCommand.CommandText = "ALTER TABLE tblInstruments " +
                                           "ADD CONSTRAINT PK_tblInstruments PRIMARY KEY (ID)";
                ExecuteNonQuery(localCommand, protocol);

                // The type, dates, serial number, company and supplier columns are added one
                // statement each, so a failure can be traced to a single column through the
                // protocol.
                localCommand.CommandText = "ALTER TABLE tblInstruments ADD Producer VARCHAR(50)";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblInstruments ADD Type VARCHAR(20)";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblInstruments ADD DateOfBuying DATETIME NULL";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblInstruments ADD GuaranteeUntil DATETIME NULL";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblInstruments ADD SerialNumber VARCHAR(30)";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblInstruments ADD IdCompany INT DEFAULT 0";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblInstruments ADD Supplier VARCHAR(50)";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblInstruments ADD IdInstrumentType VARCHAR(20)";
                ExecuteNonQuery(localCommand, protocol);

                // Five general-purpose nullable text columns; tblRooms gets the same set further
                // down.
                localCommand.CommandText = "ALTER TABLE tblInstruments ADD FreeTextField1 VARCHAR(50) NULL";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblInstruments ADD FreeTextField2 VARCHAR(50) NULL";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblInstruments ADD FreeTextField3 VARCHAR(50) NULL";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblInstruments ADD FreeTextField4 VARCHAR(50) NULL";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblInstruments ADD FreeTextField5 VARCHAR(50) NULL";
                ExecuteNonQuery(localCommand, protocol);

                // IdAuto is an identity column declared as primary key inline, so no separate
                // constraint statement is needed. IdInstrument is VARCHAR(15), the same type as
                // tblInstruments.ID, which lets the foreign key below match it.
                localCommand.CommandText = "CREATE TABLE tblInstruments_Movements " +
                                            "(IdAuto INT IDENTITY PRIMARY KEY," +
                                            "IdInstrument VARCHAR(15)," +
                                            "DateOfBookingStart DATETIME NULL," +
                                            "DateOfBookingEnd DATETIME NULL)";
                ExecuteNonQuery(localCommand, protocol);

                // Again MEMO for Access and TEXT for the others.
                if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Access)
                {
                    localCommand.CommandText = "ALTER TABLE tblInstruments_Movements ADD Remark MEMO";
                }
                else
                {
                    localCommand.CommandText = "ALTER TABLE tblInstruments_Movements ADD Remark TEXT";
                }
                ExecuteNonQuery(localCommand, protocol);

                // The three ReferTo columns hold the same IdCompany, IdDocType, IdDoc key that the
                // version 237 update uses to join tblDocs with its recipients and details.
                localCommand.CommandText = "ALTER TABLE tblInstruments_Movements ADD ReferToIdCompany INT DEFAULT 0";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblInstruments_Movements ADD ReferToIdDocType INT DEFAULT 0";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblInstruments_Movements ADD ReferToIdDoc INT DEFAULT 0";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblInstruments_Movements ADD LastUser VARCHAR(6)";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblInstruments_Movements ADD LastUpdated DATETIME NULL";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblInstruments_Movements ADD IsCompletelyProcessed BIT DEFAULT 0";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblInstruments_Movements ADD IdStatus VARCHAR(15) DEFAULT 0";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblInstruments_Movements ADD IdAdress VARCHAR(15)";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblInstruments_Movements ADD IsPlanned BIT DEFAULT 0";
                ExecuteNonQuery(localCommand, protocol);
                // This is added last for this table, after both tables and the primary key on
                // tblInstruments.ID exist; the identifiers are written in square brackets.
                localCommand.CommandText = "ALTER TABLE tblInstruments_Movements ADD CONSTRAINT FK_tblInstruments_Movements_tblInstruments FOREIGN KEY  ([IdInstrument]) REFERENCES tblInstruments ([ID])";
                ExecuteNonQuery(localCommand, protocol);

                // Working times get the same LastUser, LastUpdated, IsPlanned and
                // IsCompletelyProcessed columns as the movement and booking tables; version 242
                // adds IdAdress to this table as well.
                localCommand.CommandText = "ALTER TABLE tblEmployees_WorkingTimes ADD LastUser VARCHAR(6)";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblEmployees_WorkingTimes ADD LastUpdated DATETIME NULL";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblEmployees_WorkingTimes ADD IsPlanned BIT DEFAULT 0";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblEmployees_WorkingTimes ADD IsCompletelyProcessed BIT DEFAULT 0";
                ExecuteNonQuery(localCommand, protocol);


                // tblRooms follows the same build order as tblInstruments: core columns, the
                // long-text column, the primary key, then the additional columns.
                localCommand.CommandText = "CREATE TABLE tblRooms " +
                                            "(ID VARCHAR(15) NOT NULL," +
                                            "DescriptionLine1 VARCHAR(50)," +
                                            "DescriptionLine2 VARCHAR(250)," +
                                            "LastUser VARCHAR(6)," +
                                            "LastUpdated DATETIME NULL)";
                ExecuteNonQuery(localCommand, protocol);

                if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Access)
                {
                    localCommand.CommandText = "ALTER TABLE tblRooms ADD DescriptionDetails MEMO";
                }
                else
                {
                    localCommand.CommandText = "ALTER TABLE tblRooms ADD DescriptionDetails TEXT";
                }
                ExecuteNonQuery(localCommand, protocol);

                // The key is needed before tblRooms_Booking adds its foreign key to tblRooms.ID.
                localCommand.CommandText = "ALTER TABLE tblRooms " +
                                           "ADD CONSTRAINT PK_tblRooms PRIMARY KEY (ID)";
                ExecuteNonQuery(localCommand, protocol);

                localCommand.CommandText = "ALTER TABLE tblRooms ADD IdCompany INT DEFAULT 0";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblRooms ADD IdRoomType VARCHAR(20)";
                ExecuteNonQuery(localCommand, protocol);

                localCommand.CommandText = "ALTER TABLE tblRooms ADD FreeTextField1 VARCHAR(50) NULL";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblRooms ADD FreeTextField2 VARCHAR(50) NULL";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblRooms ADD FreeTextField3 VARCHAR(50) NULL";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblRooms ADD FreeTextField4 VARCHAR(50) NULL";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblRooms ADD FreeTextField5 VARCHAR(50) NULL";
                ExecuteNonQuery(localCommand, protocol);

                localCommand.CommandText = "ALTER TABLE tblRooms ADD IdAdress VARCHAR(15)";
                ExecuteNonQuery(localCommand, protocol);
                // Area and setup-time columns are REAL with a default of 0.
                localCommand.CommandText = "ALTER TABLE tblRooms ADD SquareMeters REAL DEFAULT 0";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblRooms ADD WallSquareMeters REAL DEFAULT 0";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblRooms ADD SetupTimeInMinutes REAL DEFAULT 0";
                ExecuteNonQuery(localCommand, protocol);

                // IdRoom is VARCHAR(15) to match tblRooms.ID; IdAuto is again an inline identity
                // primary key.
                localCommand.CommandText = "CREATE TABLE tblRooms_Booking " +
                                            "(IdAuto INT IDENTITY PRIMARY KEY," +
                                            "IdRoom VARCHAR(15)," +
                                            "DateOfBookingStart DATETIME NULL," +
                                            "DateOfBookingEnd DATETIME NULL)";
                ExecuteNonQuery(localCommand, protocol);

                if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Access)
                {
                    localCommand.CommandText = "ALTER TABLE tblRooms_Booking ADD Remark MEMO";
                }
                else
                {
                    localCommand.CommandText = "ALTER TABLE tblRooms_Booking ADD Remark TEXT";
                }
                ExecuteNonQuery(localCommand, protocol);

                // The same three-part document reference and status and planning columns as in
                // tblInstruments_Movements.
                localCommand.CommandText = "ALTER TABLE tblRooms_Booking ADD ReferToIdCompany INT DEFAULT 0";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblRooms_Booking ADD ReferToIdDocType INT DEFAULT 0";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblRooms_Booking ADD ReferToIdDoc INT DEFAULT 0";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblRooms_Booking ADD LastUser VARCHAR(6)";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblRooms_Booking ADD LastUpdated DATETIME NULL";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblRooms_Booking ADD IdAdress VARCHAR(15)";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblRooms_Booking ADD IsCompletelyProcessed BIT DEFAULT 0";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblRooms_Booking ADD IdStatus VARCHAR(15) DEFAULT 0";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblRooms_Booking ADD IsPlanned BIT DEFAULT 0";
                ExecuteNonQuery(localCommand, protocol);
                // The foreign key is added as the final statement, once tblRooms has its primary
                // key.
                localCommand.CommandText = "ALTER TABLE tblRooms_Booking ADD CONSTRAINT FK_tblRooms_Booking_tblRooms FOREIGN KEY  ([IdRoom]) REFERENCES tblRooms ([ID])";
                ExecuteNonQuery(localCommand, protocol);

                // One commit covers all four new tables and the working-time columns, so a failure
                // anywhere leaves none of them in place.
                localTransaction.Commit();

                ReleaseDatabaseFromUpdate(localCommand);
            }
            catch (Exception ex)
            {
                if (localTransaction != null)
                {
                    localTransaction.Rollback();
                }
                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.ShowMessage);
            }
            finally
            {
                if (localCommand != null)
                {
                    localCommand.Cancel();
                    localCommand.Dispose();
                    localCommand = null;
                }

                if (localTransaction != null)
                {
                    localTransaction.Dispose();
                    localTransaction = null;
                }
            }
        }

        /// <summary>
        /// Adds load, weight, seat count, value, insurance and tax-deduction columns to tblCars
        /// within one transaction.
        /// </summary>
        private void UpdateDatabaseToVersion241(ZallaFen.ProtocolHandler protocol)
        {
            IDbTransaction localTransaction = null;
            IDbCommand localCommand = null;
            try
            {
                localTransaction = mclsAppSettings.Connection.BeginTransaction();

                localCommand = mclsAppSettings.Connection.CreateCommand();
                localCommand.Transaction = localTransaction;
                localCommand.Connection = mclsAppSettings.Connection;

                PrepareDatabaseForUpdate(localCommand);

                localCommand.CommandText = "ALTER TABLE tblCars ADD PayLoad REAL DEFAULT 0";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblCars ADD GrossVehicleWeight REAL DEFAULT 0";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblCars ADD PersonsAllowed INT DEFAULT 0";
                ExecuteNonQuery(localCommand, protocol);
                // The two cost columns use the MONEY type with a default of 0.
                localCommand.CommandText = "ALTER TABLE tblCars ADD ReinstatementValue MONEY DEFAULT 0";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblCars ADD InsuranceCosts MONEY DEFAULT 0";
                ExecuteNonQuery(localCommand, protocol);
                localCommand.CommandText = "ALTER TABLE tblCars ADD PreTaxDeduction BIT DEFAULT 0";
                ExecuteNonQuery(localCommand, protocol);

                localTransaction.Commit();

                ReleaseDatabaseFromUpdate(localCommand);
            }
            catch (Exception ex)
            {
                if (localTransaction != null)
                {
                    localTransaction.Rollback();
                }
                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.ShowMessage);
            }
            finally
            {
                if (localCommand != null)
                {
                    localCommand.Cancel();
                    localCommand.Dispose();
                    localCommand = null;
                }

                if (localTransaction != null)
                {
                    localTransaction.Dispose();
                    localTransaction = null;
                }
            }
        }

        /// <summary>
        /// Adds an address reference to tblEmployees_WorkingTimes, alongside the columns version
        /// 239 added to the same table.
        /// </summary>
        private void UpdateDatabaseToVersion242(ZallaFen.ProtocolHandler protocol)
        {
            IDbTransaction localTransaction = null;
            IDbCommand localCommand = null;
            try
            {
                localTransaction = mclsAppSettings.Connection.BeginTransaction();

                localCommand = mclsAppSettings.Connection.CreateCommand();
                localCommand.Transaction = localTransaction;
                localCommand.Connection = mclsAppSettings.Connection;

                PrepareDatabaseForUpdate(localCommand);

                // IdAdress is VARCHAR(15), the same type as the IdAdress columns added to the
                // movement and booking tables in version 239.
                localCommand.CommandText = "ALTER TABLE tblEmployees_WorkingTimes ADD IdAdress VARCHAR(15)";
                ExecuteNonQuery(localCommand, protocol);

                localTransaction.Commit();

                ReleaseDatabaseFromUpdate(localCommand);
            }
            catch (Exception ex)
            {
                if (localTransaction != null)
                {
                    localTransaction.Rollback();
                }
                // As in the other steps, the rollback happens first and then the message is shown,
                // with no exception leaving the method.
                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.ShowMessage);
            }
            finally
            {
                if (localCommand != null)
                {
                    localCommand.Cancel();
                    localCommand.Dispose();
                    localCommand = null;
                }

                if (localTransaction != null)
                {
                    localTransaction.Dispose();
                    localTransaction = null;
                }
            }
        }

        #endregion

    }
}
