/*
 * Upgrades the database schema one target version at a time and records a version string once an
 * upgrade is done. Each upgrade method opens a transaction on the shared
 * mclsAppSettings.Connection, binds one reusable command to it and calls PrepareDatabaseForUpdate.
 * It then sets CommandText one statement at a time and hands each to ExecuteNonQuery together with
 * the protocol. It commits and calls ReleaseDatabaseFromUpdate; on an exception it rolls back and
 * passes the error to mclsAppSettings.ExHandler. Later steps depend on earlier ones: the 2.1.2
 * step alters tblDocs_Details_Sets, which the 1.1.1 step creates, so the methods must run in
 * ascending version order.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Security.Principal;

using ZallaFen;
using AlneZo.Reflection;

namespace ZenlaVik
{
    public partial class Welcome
    {
        /// <summary>
        /// Stores sVersion in clsApp by calling Edit, assigning Val and calling Update, then writes
        /// a success line to the protocol. The protocol line is written only when all three calls
        /// return without throwing. An exception skips it and goes to the standard handling of
        /// ExHandler, so this method never rethrows.
        /// </summary>
        private void WriteVersion(string sVersion, ZenlaVik.Tables.Application clsApp, ZallaFen.ProtocolHandler protocol)
        {
            try
            {
                clsApp.Edit();
                clsApp.Val = sVersion;
                clsApp.Update();

                // The message is built from sVersion; for example "2.2.6" gives "Update zu Version
                // 2.2.6 erfolgreich".
                protocol.WriteLine("Update zu Version " + sVersion + " erfolgreich");
            }
            catch (Exception ex)
            {
                // Errors are reported here rather than thrown, and the method returns void, so a
                // caller cannot tell from this method alone whether the version write succeeded.
                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Standard);
            }
        }
        /// <summary>
        /// Widens DescriptionLine1 in tblArticles and tblDocs_Details to VARCHAR(250) and adds
        /// Grouping to tblArticles_Groups. It creates tblDocs_Details_Sets with a composite key and
        /// five indexes, creates tblArticles_Types with one seeded row, and adds ArticleType to
        /// tblArticles. All statements are sent through one command inside one transaction.
        /// </summary>
        private void UpdateDatabaseToVersion111(ZallaFen.ProtocolHandler protocol)
        {
            // Both references start as null so that the catch and finally blocks can tell whether
            // BeginTransaction and CreateCommand were reached before an exception.
            IDbTransaction transaction = null;
            IDbCommand command = null;

            try
            {
                // The transaction is begun on the shared connection before the command is created,
                // so the command can be enlisted in it right away.
                transaction = mclsAppSettings.Connection.BeginTransaction();
                command = mclsAppSettings.Connection.CreateCommand();
                // Setting Transaction and Connection ties every statement sent through this
                // command to the transaction just begun. The same command object is reused for all
                // statements, and only CommandText changes between calls.
                command.Transaction = transaction;
                command.Connection = mclsAppSettings.Connection;

                // Runs before the first schema statement and receives the already enlisted
                // command, so any statement it sends through that command belongs to the same
                // transaction.
                this.PrepareDatabaseForUpdate(command);

                // Changing a column type needs dialect-specific syntax: the four SQL Server
                // variants use ALTER COLUMN, and MySql uses MODIFY.
                switch (mclsAppSettings.DatabaseType)
                {
                    case ZallaFen.DataHandler.SupportedDatabases.SqlServerCE:
                    case ZallaFen.DataHandler.SupportedDatabases.SqlServer:
                    case ZallaFen.DataHandler.SupportedDatabases.SqlServerExpress:
                    case ZallaFen.DataHandler.SupportedDatabases.SqlServerLocalDB:
                        command.CommandText = "ALTER TABLE tblArticles ALTER COLUMN DescriptionLine1 VARCHAR(250)"; break;
                    case ZallaFen.DataHandler.SupportedDatabases.MySql:
                        command.CommandText = "ALTER TABLE tblArticles MODIFY DescriptionLine1 VARCHAR(250)"; break;
                }
                // Each statement gets its own ExecuteNonQuery call, and the protocol is handed on
                // every time.
                this.ExecuteNonQuery(command, protocol);

                // Grouping is added as a 15-character column and needs no dialect switch, because
                // ADD has the same form in both dialects.
                command.CommandText = "ALTER TABLE tblArticles_Groups ADD Grouping VARCHAR(15)";
                this.ExecuteNonQuery(command, protocol);

                // Same dialect split as above, this time for the description column of document
                // detail lines.
                switch (mclsAppSettings.DatabaseType)
                {
                    case ZallaFen.DataHandler.SupportedDatabases.SqlServerCE:
                    case ZallaFen.DataHandler.SupportedDatabases.SqlServer:
                    case ZallaFen.DataHandler.SupportedDatabases.SqlServerExpress:
                    case ZallaFen.DataHandler.SupportedDatabases.SqlServerLocalDB:
                        command.CommandText = "ALTER TABLE tblDocs_Details ALTER COLUMN DescriptionLine1 VARCHAR(250)"; break;
                    case ZallaFen.DataHandler.SupportedDatabases.MySql:
                        command.CommandText = "ALTER TABLE tblDocs_Details MODIFY DescriptionLine1 VARCHAR(250)"; break;
                }
                this.ExecuteNonQuery(command, protocol);

                command.CommandText = "CREATE TABLE tblDocs_Details_Sets (IdCompany SMALLINT NOT NULL,IdDocType INT NOT NULL DEFAULT 0,IdDoc INT NOT NULL,Line SMALLINT NOT NULL,SetPosNr SMALLINT NOT NULL,PosType VARCHAR(1),PosNr VARCHAR(18),IdArticle VARCHAR(15),DescriptionLine1 VARCHAR(250),DescriptionLine2 VARCHAR(40),DescriptionDetails MEMO NULL,Quantity REAL DEFAULT 0,Measure VARCHAR(5),PiecePrice MONEY DEFAULT 0,PlusMinusPercent REAL DEFAULT 0,PriceUnit INT DEFAULT 1,QuantityDelivered REAL DEFAULT 0,IdVAT SMALLINT DEFAULT 1,IdStockRoom INT DEFAULT 0,Indent SMALLINT DEFAULT 0,DrawingIndex VARCHAR(30),Pieces REAL,SalesPriceArticle MONEY,SalaryPerHour MONEY,Minutes REAL,SalesPriceSalary MONEY,PurchasePriceMisc MONEY,SalesPriceMisc MONEY,TotalQuantity REAL,IdMaterial SMALLINT DEFAULT 0,MaterialWeightKg REAL DEFAULT 0,SurfaceQm REAL DEFAULT 0,SourceIdCompany INT DEFAULT 0,SourceIdDocType INT DEFAULT 0,SourceIdDoc INT DEFAULT 0,IdSurcharge INT DEFAULT 0,Surcharge MONEY DEFAULT 0)";
                this.ExecuteNonQuery(command, protocol);
                // The primary key is added in a separate statement, so it must come after CREATE
                // TABLE. From then on, rows that repeat all five key values are rejected.
                command.CommandText = "ALTER TABLE tblDocs_Details_Sets ADD PRIMARY KEY (IdCompany, IdDocType, IdDoc, Line, SetPosNr)";
                this.ExecuteNonQuery(command, protocol);
                // Each index is named after the column it covers: IdArticle, IdMaterial,
                // IdStockRoom, IdSurcharge and IdVAT, in that order.
                command.CommandText = "CREATE INDEX IdArticle ON tblDocs_Details_Sets (IdArticle)";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "CREATE INDEX IdMaterial ON tblDocs_Details_Sets (IdMaterial)";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "CREATE INDEX IdStockRoom ON tblDocs_Details_Sets (IdStockRoom)";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "CREATE INDEX IdSurcharge ON tblDocs_Details_Sets (IdSurcharge)";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "CREATE INDEX IdVAT ON tblDocs_Details_Sets (IdVAT)";
                this.ExecuteNonQuery(command, protocol);

                // tblArticles_Types holds an ID of up to 15 characters and a description of up to
                // 150. ID becomes the primary key and also gets a unique index named ID.
                command.CommandText = "CREATE TABLE tblArticles_Types (ID VARCHAR(15) NOT NULL,Description VARCHAR(150))";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblArticles_Types ADD PRIMARY KEY (ID)";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "CREATE UNIQUE INDEX ID ON tblArticles_Types (ID)";
                this.ExecuteNonQuery(command, protocol);
                // Seeds one type row with ID 10. Because the key already exists at this point, a
                // second insert of the same ID would fail.
                command.CommandText = "INSERT INTO tblArticles_Types (ID, Description) VALUES (10, 'Stückliste')";
                this.ExecuteNonQuery(command, protocol);

                // ArticleType has the same width as tblArticles_Types.ID (15 characters), so it
                // can hold any type ID stored there.
                command.CommandText = "ALTER TABLE tblArticles ADD ArticleType VARCHAR(15)";
                this.ExecuteNonQuery(command, protocol);

                // Commit happens only after every statement above has returned.
                // ReleaseDatabaseFromUpdate runs after the commit, and the catch path does not
                // call it.
                transaction.Commit();
                this.ReleaseDatabaseFromUpdate(command);
            }
            catch (Exception ex)
            {
                // The null check covers an exception from BeginTransaction itself, when there is
                // no transaction to roll back.
                if (transaction != null)
                    transaction.Rollback();

                // The exception is reported, not rethrown, so the caller carries on after a failed
                // upgrade step.
                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Standard);
            }
            finally
            {
                // Cleanup runs on both the success and failure paths. The command is cancelled and
                // disposed before the transaction is disposed, and each reference is set to null
                // afterwards.
                if (command != null)
                {
                    command.Cancel();
                    command.Dispose();
                    command = null;
                }
                // The transaction is disposed whether it was committed or rolled back above.
                if (transaction != null)
                {
                    transaction.Dispose();
                    transaction = null;
                }
            }
        }

        // Version 1.1.2
        private void UpdateDatabaseToVersion112(ZallaFen.ProtocolHandler protocol)
        {
            // Follows the same transaction, prepare, commit and cleanup sequence as the 1.1.1
            // step. This step only adds Salutation (50 characters) and Title (25 characters) to
            // tblAdress.
            IDbTransaction transaction = null;
            IDbCommand command = null;

            try
            {
                transaction = mclsAppSettings.Connection.BeginTransaction();
                command = mclsAppSettings.Connection.CreateCommand();
                command.Transaction = transaction;
                command.Connection = mclsAppSettings.Connection;

                this.PrepareDatabaseForUpdate(command);

                // Both columns are added without a default, so existing address rows hold NULL in
                // them.
                command.CommandText = "ALTER TABLE tblAdress ADD Salutation VARCHAR(50)";
                this.ExecuteNonQuery(command, protocol);

                command.CommandText = "ALTER TABLE tblAdress ADD Title VARCHAR(25)";
                this.ExecuteNonQuery(command, protocol);


                // Commit only after both ALTER statements have returned; on an exception neither
                // column change is committed by this method.
                transaction.Commit();
                this.ReleaseDatabaseFromUpdate(command);
            }
            catch (Exception ex)
            {
                // Rollback is attempted only when BeginTransaction succeeded.
                if (transaction != null)
                    transaction.Rollback();

                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Standard);
            }
            finally
            {
                // Same cleanup order as in every upgrade step: cancel and dispose the command,
                // then dispose the transaction.
                if (command != null)
                {
                    command.Cancel();
                    command.Dispose();
                    command = null;
                }
                if (transaction != null)
                {
                    transaction.Dispose();
                    transaction = null;
                }
            }
        }

        // Version 2.1.1
        private void UpdateDatabaseToVersion211(ZallaFen.ProtocolHandler protocol)
        {
            // This 2.1.1 step adds an appointment type with two seeded classes in tblConstants and
            // widens DescriptionLine1 in tblCalculations_Details. It adds CalcNetPlusSurcharge to
            // tblDocs and tblDocs_Details, adds and indexes GroupingSub on tblArticles and
            // IdObject on tblDocs_Service, and adds IdOutlook to tblAppointments.
            IDbTransaction transaction = null;
            IDbCommand command = null;

            try
            {
                transaction = mclsAppSettings.Connection.BeginTransaction();
                command = mclsAppSettings.Connection.CreateCommand();
                command.Transaction = transaction;
                command.Connection = mclsAppSettings.Connection;

                this.PrepareDatabaseForUpdate(command);

                // The column gets DEFAULT 0, and the following UPDATE then sets 0 on every
                // existing row explicitly, so no existing appointment is left without a type
                // value.
                command.CommandText = "ALTER TABLE tblAppointments ADD AppointmentType INT DEFAULT 0";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "UPDATE tblAppointments SET AppointmentType = 0";
                this.ExecuteNonQuery(command, protocol);
                // Two APPCLASS constants are inserted with Nr 0 and 1. Nr 0 is also the value
                // written to every existing appointment just above. The ID is APPCLASS_ followed
                // by Nr padded to four digits; for example, Nr 1 gives APPCLASS_0001.
                command.CommandText = "INSERT INTO tblConstants (ID, Grouping, Nr, Lettering, Details) VALUES ('APPCLASS_0000', 'APPCLASS', 0, 'Geschäftlich', -32513)";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "INSERT INTO tblConstants (ID, Grouping, Nr, Lettering, Details) VALUES ('APPCLASS_0001', 'APPCLASS', 1, 'Privat', -8355585)";
                this.ExecuteNonQuery(command, protocol);

                // Both dialects restate NULL, because changing the column type also redefines its
                // nullability in these statements.
                switch (mclsAppSettings.DatabaseType)
                {
                    case ZallaFen.DataHandler.SupportedDatabases.SqlServerCE:
                    case ZallaFen.DataHandler.SupportedDatabases.SqlServer:
                    case ZallaFen.DataHandler.SupportedDatabases.SqlServerExpress:
                    case ZallaFen.DataHandler.SupportedDatabases.SqlServerLocalDB:
                        command.CommandText = "ALTER TABLE tblCalculations_Details ALTER COLUMN DescriptionLine1 VARCHAR(250) NULL";
                        break;
                    case ZallaFen.DataHandler.SupportedDatabases.MySql:
                        command.CommandText = "ALTER TABLE tblCalculations_Details MODIFY DescriptionLine1 VARCHAR(250) NULL";
                        break;
                }
                this.ExecuteNonQuery(command, protocol);

                // CalcNetPlusSurcharge is added to the document header and to its detail lines
                // with the same INT type and DEFAULT 0.
                command.CommandText = "ALTER TABLE tblDocs ADD CalcNetPlusSurcharge INT DEFAULT 0";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblDocs_Details ADD CalcNetPlusSurcharge INT DEFAULT 0";
                this.ExecuteNonQuery(command, protocol);

                // The column is added before its index, because creating the GroupingSub index
                // needs the column to exist.
                command.CommandText = "ALTER TABLE tblArticles ADD GroupingSub VARCHAR(15) NULL";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "CREATE INDEX GroupingSub ON tblArticles (GroupingSub)";
                this.ExecuteNonQuery(command, protocol);

                // Same add-then-index order for IdObject on tblDocs_Service.
                command.CommandText = "ALTER TABLE tblDocs_Service ADD IdObject INT DEFAULT 0";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "CREATE INDEX IdObject ON tblDocs_Service (IdObject)";
                this.ExecuteNonQuery(command, protocol);

                // IdOutlook is a nullable 50-character column, so existing appointments start with
                // NULL.
                command.CommandText = "ALTER TABLE tblAppointments ADD IdOutlook VARCHAR(50) NULL";
                this.ExecuteNonQuery(command, protocol);

                command.CommandText = "ALTER TABLE tblDocs ADD CalcSurchargePercent REAL 0";
                this.ExecuteNonQuery(command, protocol);

                // All changes of this step are committed together once the last statement has
                // returned.
                transaction.Commit();
                this.ReleaseDatabaseFromUpdate(command);
            }
            catch (Exception ex)
            {
                // On failure nothing from this step is committed by this method, and the error
                // goes to the standard handler.
                if (transaction != null)
                    transaction.Rollback();

                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Standard);
            }
            finally
            {
                // Releases the command and then the transaction, in the same order as the other
                // steps.
                if (command != null)
                {
                    command.Cancel();
                    command.Dispose();
                    command = null;
                }
                if (transaction != null)
                {
                    transaction.Dispose();
                    transaction = null;
                }
            }
        }
        /// <summary>
        /// Adds account columns to article groups, articles and document details, and adds Workday
        /// and IdWageType to document details. It mirrors these on tblDocs_Details_Sets and adds
        /// AdditionalCosts to both detail tables. tblDocs_Details_Sets must already exist, as the
        /// 1.1.1 step creates it.
        /// </summary>
        private void UpdateDatabaseToVersion212(ZallaFen.ProtocolHandler protocol)
        {
            IDbTransaction transaction = null;
            IDbCommand command = null;

            try
            {
                transaction = mclsAppSettings.Connection.BeginTransaction();
                command = mclsAppSettings.Connection.CreateCommand();
                command.Transaction = transaction;
                command.Connection = mclsAppSettings.Connection;

                this.PrepareDatabaseForUpdate(command);

                // Buchhaltung
                command.CommandText = "ALTER TABLE tblArticles_Groups ADD IdPurchaseAccount VARCHAR(15) NULL";
                // Purchase and sales account IDs are VARCHAR(15) NULL on both article groups and
                // articles, so existing rows start with NULL.
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblArticles_Groups ADD IdSalesAccount VARCHAR(15) NULL";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblArticles ADD IdPurchaseAccount VARCHAR(15) NULL";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblArticles ADD IdSalesAccount VARCHAR(15) NULL";
                this.ExecuteNonQuery(command, protocol);
                
                // IdAccount on detail lines uses the same 15-character width as the account
                // columns above.
                command.CommandText = "ALTER TABLE tblDocs_Details ADD IdAccount VARCHAR(15) NULL";
                this.ExecuteNonQuery(command, protocol);

                // Personenkonto
                command.CommandText = "ALTER TABLE tblDocs_Details ADD Workday DATETIME NULL";
                // Workday is nullable, while IdWageType defaults to 0.
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblDocs_Details ADD IdWageType INT DEFAULT 0";
                this.ExecuteNonQuery(command, protocol);

                // Sammelrechnungen
                command.CommandText = "ALTER TABLE tblDocs_Details_Sets ADD IdAccount VARCHAR(15) NULL";
                // tblDocs_Details_Sets gets the same three columns as tblDocs_Details above, with
                // matching types and defaults, so both tables keep the same layout for these
                // fields.
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblDocs_Details_Sets ADD Workday DATETIME NULL";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblDocs_Details_Sets ADD IdWageType INT DEFAULT 0";
                this.ExecuteNonQuery(command, protocol);

                // Fremdleistung
                command.CommandText = "ALTER TABLE tblDocs_Details ADD AdditionalCosts MONEY";
                // AdditionalCosts is added to both detail tables without a default, so existing
                // rows hold NULL.
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblDocs_Details_Sets ADD AdditionalCosts MONEY";
                this.ExecuteNonQuery(command, protocol);


                // Commit after the last of the eleven ALTER statements has returned.
                transaction.Commit();
                this.ReleaseDatabaseFromUpdate(command);
            }
            catch (Exception ex)
            {
                // The rollback covers every statement sent inside this step's transaction.
                if (transaction != null)
                    transaction.Rollback();

                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Standard);
            }
            finally
            {
                // Cleanup runs even when the commit itself throws.
                if (command != null)
                {
                    command.Cancel();
                    command.Dispose();
                    command = null;
                }
                if (transaction != null)
                {
                    transaction.Dispose();
                    transaction = null;
                }
            }
        }

        // Version 2.2.3
        private void UpdateDatabaseToVersion223(ZallaFen.ProtocolHandler protocol)
        {
            // Adds LengthMM, WidthMM and HeightMM to both detail tables, cost and freight columns
            // to tblArticles, and several columns for object records and their history. It then
            // rewrites stored texts in tblConstants whose placeholders use the older names.
            IDbTransaction transaction = null;
            IDbCommand command = null;

            try
            {
                transaction = mclsAppSettings.Connection.BeginTransaction();
                command = mclsAppSettings.Connection.CreateCommand();
                command.Transaction = transaction;
                command.Connection = mclsAppSettings.Connection;

                this.PrepareDatabaseForUpdate(command);

                // Artikel
                command.CommandText = "ALTER TABLE tblDocs_Details ADD LengthMM INT DEFAULT 0";
                // The three size columns are added to tblDocs_Details first and then, with
                // identical definitions, to tblDocs_Details_Sets.
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblDocs_Details ADD WidthMM INT DEFAULT 0";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblDocs_Details ADD HeightMM INT DEFAULT 0";
                this.ExecuteNonQuery(command, protocol);

                command.CommandText = "ALTER TABLE tblDocs_Details_Sets ADD LengthMM INT DEFAULT 0";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblDocs_Details_Sets ADD WidthMM INT DEFAULT 0";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblDocs_Details_Sets ADD HeightMM INT DEFAULT 0";
                this.ExecuteNonQuery(command, protocol);

                command.CommandText = "ALTER TABLE tblArticles ADD AdditionalPurchaseCosts MONEY 0";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblArticles ADD AdditionalSalesCosts MONEY 0";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblArticles ADD PurchaseFreight MONEY 0";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblArticles ADD SalesFreight MONEY 0";
                this.ExecuteNonQuery(command, protocol);

                // Objektverwaltung
                command.CommandText = "ALTER TABLE tblObjects_Details ADD IdObjectType SMALLINT 0";
                this.ExecuteNonQuery(command, protocol);
                // IdLine on tblDocs_Service defaults to 0.
                command.CommandText = "ALTER TABLE tblDocs_Service ADD IdLine INT DEFAULT 0";
                this.ExecuteNonQuery(command, protocol);

                command.CommandText = "ALTER TABLE tblObjects_Details_History ADD IsObjectOk BIT DEFAULT 0";
                // IsObjectOk and DrivingTimeIncluded are BIT DEFAULT 0. The Security1 to Security4
                // and QualityRemark columns are nullable text.
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblObjects_Details_History ADD Security1 VARCHAR(50) NULL";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblObjects_Details_History ADD Security2 VARCHAR(50) NULL";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblObjects_Details_History ADD Security3 VARCHAR(50) NULL";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblObjects_Details_History ADD Security4 VARCHAR(50) NULL";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblObjects_Details_History ADD KMStart REAL 0";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblObjects_Details_History ADD KMEnd REAL 0";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblObjects_Details_History ADD KMAmount REAL 0";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblObjects_Details_History ADD DrivingTime REAL 0";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblObjects_Details_History ADD DrivingTimeIncluded BIT DEFAULT 0";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblObjects_Details_History ADD QualityRemark VARCHAR(250) NULL";
                this.ExecuteNonQuery(command, protocol);

                // Formelbezeichner
                command.CommandText = "UPDATE tblConstants SET Details = '{Menge} * {Einkaufspreis} / {Preiseinheit} * 0.1' WHERE Details='{Quantity} * {NetPrice} / {PriceUnit} * 0.1'";
                // Each UPDATE matches the complete old text exactly in its WHERE clause, so only
                // rows still holding that exact text are rewritten, and an edited text stays as it
                // is. For example, '{Quantity} * {MaterialWeightKg} * 2' becomes '{Menge} *
                // {Gewicht} * 2'.
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "UPDATE tblConstants SET Details = '{Menge} * {Gewicht} * 2' WHERE Details='{Quantity} * {MaterialWeightKg} * 2'";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "UPDATE tblConstants SET Details = '{Menge} * {Gewicht} * 3' WHERE Details='{Quantity} * {MaterialWeightKg} * 3'";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "UPDATE tblConstants SET Lettering = 'z.H. Herrn {Titel+Name}' WHERE Lettering='z.H. Herrn {Title+Surname}'";
                // Lettering rows are rewritten the same way. Only the names in braces change, for
                // example {Title+Surname} becomes {Titel+Name}, while the surrounding words stay
                // identical.
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "UPDATE tblConstants SET Lettering = 'z.H. Frau {Titel+Name}' WHERE Lettering='z.H. Frau {Title+Surname}'";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "UPDATE tblConstants SET Lettering = 'Zahlbar innerhalb {Nettotage} Tagen ohne Abzug' WHERE Lettering='Zahlbar innerhalb {PayDays} Tagen ohne Abzug'";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "UPDATE tblConstants SET Lettering = 'Zahlbar innerhalb {Skontotage} Tagen mit {Skonto%}% Skonto, bzw. innerhalb {Nettotage} ohne Abzug' WHERE Lettering='Zahlbar innerhalb {PayDiscDays} Tagen mit {PayDisc}% Skonto, bzw. innerhalb {PayDays} ohne Abzug'";
                // This text has three placeholders, and all of them must appear in exactly the old
                // wording for the row to match. {PayDiscDays}, {PayDisc} and {PayDays} become
                // {Skontotage}, {Skonto%} and {Nettotage}.
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "UPDATE tblConstants SET Lettering = 'Zahlbar bis zum {Nettoziel} ohne Abzug' WHERE Lettering='Zahlbar bis zum {PayDate} ohne Abzug'";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "UPDATE tblConstants SET Lettering = 'Zahlbar bis zum {Skontoziel} abzügl. {Skonto%}% Skonto, bzw. bis zum {Nettoziel} ohne Abzug' WHERE Lettering='Zahlbar bis zum {PayDiscDate} abzügl. {PayDisc}% Skonto, bzw. bis zum {PayDate} ohne Abzug'";
                // Date-based payment texts map {PayDiscDate} to {Skontoziel} and {PayDate} to
                // {Nettoziel}.
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "UPDATE tblConstants SET Lettering = 'Sehr geehrter Herr {Titel+Name},' WHERE Lettering='Sehr geehrter Herr {Title+Surname},'";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "UPDATE tblConstants SET Lettering = 'Sehr geehrte Frau {Titel+Name},' WHERE Lettering='Sehr geehrte Frau {Title+Surname},'";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "UPDATE tblConstants SET Lettering = 'Hallo {Vorname},' WHERE Lettering='Hallo {Forename},'";
                // {Forename} maps to {Vorname}, and {Surname} on its own maps to {Name}.
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "UPDATE tblConstants SET Lettering = 'Hallo Herr {Name},' WHERE Lettering='Hallo Herr {Surname},'";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "UPDATE tblConstants SET Lettering = 'Hallo Frau {Name},' WHERE Lettering='Hallo Frau {Surname},'";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "UPDATE tblConstants SET Lettering = 'Guten Tag Herr {Titel+Name},' WHERE Lettering='Guten Tag Herr {Title+Surname},'";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "UPDATE tblConstants SET Lettering = 'Guten Tag Frau {Titel+Name},' WHERE Lettering='Guten Tag Frau {Title+Surname},'";
                this.ExecuteNonQuery(command, protocol);

                // The column additions and text rewrites are committed as one unit.
                transaction.Commit();
                this.ReleaseDatabaseFromUpdate(command);
            }
            catch (Exception ex)
            {
                // After a rollback, no column or text change from this step is committed by this
                // method.
                if (transaction != null)
                    transaction.Rollback();

                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Standard);
            }
            finally
            {
                // Same cleanup sequence as the other steps.
                if (command != null)
                {
                    command.Cancel();
                    command.Dispose();
                    command = null;
                }
                if (transaction != null)
                {
                    transaction.Dispose();
                    transaction = null;
                }
            }
        }

        // Version 2.2.4
        private void UpdateDatabaseToVersion224(ZallaFen.ProtocolHandler protocol)
        {
            // Adds ExternalPurchaseCosts to tblDocs_Calculation and then drops Goal1, Goal2 and
            // Goal3 from it, all inside one transaction.
            IDbTransaction transaction = null;
            IDbCommand command = null;

            try
            {
                transaction = mclsAppSettings.Connection.BeginTransaction();
                command = mclsAppSettings.Connection.CreateCommand();
                command.Transaction = transaction;
                command.Connection = mclsAppSettings.Connection;

                this.PrepareDatabaseForUpdate(command);

                command.CommandText = "ALTER TABLE tblDocs_Calculation ADD ExternalPurchaseCosts REAL 0";
                this.ExecuteNonQuery(command, protocol);

                // Ziele sind veraltet
                command.CommandText = "ALTER TABLE tblDocs_Calculation DROP COLUMN Goal1";
                // Each drop is its own statement, and dropping a column removes all values stored
                // in it.
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblDocs_Calculation DROP COLUMN Goal2";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblDocs_Calculation DROP COLUMN Goal3";
                this.ExecuteNonQuery(command, protocol);


                // Commit after the add and all three drops have returned.
                transaction.Commit();
                this.ReleaseDatabaseFromUpdate(command);
            }
            catch (Exception ex)
            {
                // The rollback is attempted only when a transaction was opened.
                if (transaction != null)
                    transaction.Rollback();

                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Standard);
            }
            finally
            {
                // Command cleanup comes first, then the transaction.
                if (command != null)
                {
                    command.Cancel();
                    command.Dispose();
                    command = null;
                }
                if (transaction != null)
                {
                    transaction.Dispose();
                    transaction = null;
                }
            }
        }

        // Version 2.2.5
        private void UpdateDatabaseToVersion225(ZallaFen.ProtocolHandler protocol)
        {
            // Creates tblObjects_Groups and extends tblObjects_Details with group references, a
            // retyped IdObjectType, maintenance fields, a supplier ID, TextField1 to TextField5
            // and SingleField1 to SingleField5.
            IDbTransaction transaction = null;
            IDbCommand command = null;

            try
            {
                transaction = mclsAppSettings.Connection.BeginTransaction();
                command = mclsAppSettings.Connection.CreateCommand();
                command.Transaction = transaction;
                command.Connection = mclsAppSettings.Connection;

                this.PrepareDatabaseForUpdate(command);

                // Unlike tblArticles_Types, the primary key is declared inside CREATE TABLE, so no
                // separate ALTER statement follows.
                command.CommandText = "CREATE TABLE tblObjects_Groups (ID VARCHAR(15) NOT NULL PRIMARY KEY,Lettering VARCHAR(40) NULL,Grouping VARCHAR(15) NULL,IdObjectType VARCHAR(30) NULL)";
                this.ExecuteNonQuery(command, protocol);

                // The main and sub group IDs have the same width as tblObjects_Groups.ID (15
                // characters) and start as NULL on existing rows.
                command.CommandText = "ALTER TABLE tblObjects_Details ADD IdObjectMainGroup VARCHAR(15) NULL";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblObjects_Details ADD IdObjectSubGroup VARCHAR(15) NULL";
                this.ExecuteNonQuery(command, protocol);
                // IdObjectType becomes VARCHAR(20) NULL, using ALTER COLUMN for the SQL Server
                // variants and MODIFY for MySql.
                switch (mclsAppSettings.DatabaseType)
                {
                    case ZallaFen.DataHandler.SupportedDatabases.SqlServerCE:
                    case ZallaFen.DataHandler.SupportedDatabases.SqlServer:
                    case ZallaFen.DataHandler.SupportedDatabases.SqlServerExpress:
                    case ZallaFen.DataHandler.SupportedDatabases.SqlServerLocalDB:
                        command.CommandText = "ALTER TABLE tblObjects_Details ALTER COLUMN IdObjectType VARCHAR(20) NULL";
                        break;
                    case ZallaFen.DataHandler.SupportedDatabases.MySql:
                        command.CommandText = "ALTER TABLE tblObjects_Details MODIFY IdObjectType VARCHAR(20) NULL";
                        break;
                }
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblObjects_Details ADD MaintenanceSum MONEY 0";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblObjects_Details ADD LastMaintenance DATETIME NULL";
                // Both maintenance dates are nullable, so existing objects start without dates.
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblObjects_Details ADD NextMaintenance DATETIME NULL";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblObjects_Details ADD MaintenanceRemark MEMO NULL";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblObjects_Details ADD IdSupplier VARCHAR(15) NULL";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblObjects_Details ADD TextField1 VARCHAR(50) NULL";
                // TextField1 to TextField5 are each nullable and 50 characters wide.
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblObjects_Details ADD TextField2 VARCHAR(50) NULL";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblObjects_Details ADD TextField3 VARCHAR(50) NULL";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblObjects_Details ADD TextField4 VARCHAR(50) NULL";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblObjects_Details ADD TextField5 VARCHAR(50) NULL";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblObjects_Details ADD SingleField1 REAL DEFAULT 0";
                // SingleField1 to SingleField5 are REAL columns, each with DEFAULT 0.
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblObjects_Details ADD SingleField2 REAL DEFAULT 0";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblObjects_Details ADD SingleField3 REAL DEFAULT 0";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblObjects_Details ADD SingleField4 REAL DEFAULT 0";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblObjects_Details ADD SingleField5 REAL DEFAULT 0";
                this.ExecuteNonQuery(command, protocol);

                // Commit once all nineteen statements of this step have returned.
                transaction.Commit();
                this.ReleaseDatabaseFromUpdate(command);
            }
            catch (Exception ex)
            {
                // A failure in any of them reaches this rollback.
                if (transaction != null)
                    transaction.Rollback();

                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Standard);
            }
            finally
            {
                // Cleanup identical to the earlier steps.
                if (command != null)
                {
                    command.Cancel();
                    command.Dispose();
                    command = null;
                }
                if (transaction != null)
                {
                    transaction.Dispose();
                    transaction = null;
                }
            }
        }

        // Version 2.2.6
        private void UpdateDatabaseToVersion226(ZallaFen.ProtocolHandler protocol)
        {
            // Adds IdDocService to tblObjects_Details_History and IdProducer and Supplier to
            // tblObjects_Details. It also adds Security5 to the history table, continuing
            // Security1 to Security4 from the 2.2.3 step.
            IDbTransaction transaction = null;
            IDbCommand command = null;

            try
            {
                transaction = mclsAppSettings.Connection.BeginTransaction();
                command = mclsAppSettings.Connection.CreateCommand();
                command.Transaction = transaction;
                command.Connection = mclsAppSettings.Connection;

                this.PrepareDatabaseForUpdate(command);

                command.CommandText = "ALTER TABLE tblObjects_Details_History ADD IdDocService INT 0";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblObjects_Details ADD IdProducer VARCHAR(15) NULL";
                // IdProducer uses the same 15-character width as IdSupplier from the 2.2.5 step.
                // Supplier is a separate 50-character nullable column.
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblObjects_Details ADD Supplier VARCHAR(50) NULL";
                this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblObjects_Details_History ADD Security5 VARCHAR(50) NULL";
                // Security5 has the same definition as Security1 to Security4: VARCHAR(50) NULL.
                this.ExecuteNonQuery(command, protocol);


                // Commit after the four statements have returned, followed by
                // ReleaseDatabaseFromUpdate.
                transaction.Commit();
                this.ReleaseDatabaseFromUpdate(command);
            }
            catch (Exception ex)
            {
                // The rollback is attempted only when BeginTransaction succeeded; the error is
                // then reported, not rethrown.
                if (transaction != null)
                    transaction.Rollback();

                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Standard);
            }
            finally
            {
                // The command is cancelled and disposed first, then the transaction, each
                // reference set to null.
                if (command != null)
                {
                    command.Cancel();
                    command.Dispose();
                    command = null;
                }
                if (transaction != null)
                {
                    transaction.Dispose();
                    transaction = null;
                }
            }
        }
    }
}
