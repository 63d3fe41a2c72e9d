/*
 * Brings an existing application database schema forward one version at a time, from version 243
 * to 261, through a series of private methods on the Welcome form. Each method opens a transaction
 * on the shared connection in mclsAppSettings and creates one command bound to it, then passes
 * that command to PrepareDatabaseForUpdate. It then runs its statements through ExecuteNonQuery
 * with the caller's protocol handler, commits, and finally calls ReleaseDatabaseFromUpdate. When
 * the database type needs a different SQL dialect, a switch on mclsAppSettings.DatabaseType picks
 * ALTER COLUMN or MySQL's MODIFY. Some steps depend on earlier ones, so they must run in ascending
 * order; for example, the version 259 step widens tblDocs.IdOutlook, which the version 250 step
 * adds. On any exception a method rolls back, reports the error to ExHandler in WriteOnly mode and
 * returns normally.
 */
using System;
using ZenlaVik.Tables;
using System.Data;
using System.Windows.Forms;
using SDHelpers;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Data.Common;
using SDDataHandler;
using ZenlaVik;
using SDCustomAttributes;
using SDCustomAttributes.ConvertTo;
using ZenlaVik.Data;
using NORNENIX;
using SDHelpers.Constants;
using Microsoft.SqlServer.Server;
using SDGlobalSettings;

namespace ZenlaVik
{
    public partial class Welcome
    {
        #region Private-Methods

        /// <summary>
        /// Adds four nullable text columns to tblEmployees for accounting, bank and social
        /// insurance data. It then widens tblArticles_Movements.DescriptionLine1 to 250 characters,
        /// but only when the current maximum length differs from 250, so a second run leaves the
        /// column alone.
        /// </summary>
        private void UpdateDatabaseToVersion243(ZallaFen.ProtocolHandler protocol)
        {
            // Both start as null so the catch and finally blocks can tell how far setup got before
            // a failure and touch only what was actually created.
            IDbTransaction trans = null;
            IDbCommand cmd = null;

            try
            {
                // Every update step shares the single connection held by mclsAppSettings. The
                // transaction is opened on it here, and later steps reuse the same connection
                // after this one disposes its transaction.
                trans = this.mclsAppSettings.Connection.BeginTransaction();
                cmd = this.mclsAppSettings.Connection.CreateCommand();
                // With providers such as SqlClient, a command on a connection that has a pending
                // transaction is rejected unless its Transaction property is set. Binding it here
                // also makes every statement below, and anything PrepareDatabaseForUpdate runs
                // through cmd, part of the same unit of work.
                cmd.Transaction = trans;
                cmd.Connection = this.mclsAppSettings.Connection;

                // It receives the already bound command, so any work it does through cmd happens
                // inside this transaction, before the schema changes.
                this.PrepareDatabaseForUpdate(cmd);

                // All four columns are declared NULL, so existing employee rows need no value and
                // the ALTER succeeds on a populated table.
                cmd.CommandText = "ALTER TABLE tblEmployees ADD AccountingNumber VARCHAR(50) NULL";
                this.ExecuteNonQuery(cmd, protocol);

                cmd.CommandText = "ALTER TABLE tblEmployees ADD BankNumber VARCHAR(10) NULL";
                this.ExecuteNonQuery(cmd, protocol);

                cmd.CommandText = "ALTER TABLE tblEmployees ADD BankName VARCHAR(50) NULL";
                this.ExecuteNonQuery(cmd, protocol);

                cmd.CommandText = "ALTER TABLE tblEmployees ADD SocialInsuranceNumber VARCHAR(20) NULL";
                this.ExecuteNonQuery(cmd, protocol);

                // Articles_Movements is built with the open transaction, so the length lookup runs
                // on the same connection and transaction as the preceding ALTERs. Its result
                // decides whether the widening below runs at all.
                int intDescriptionSize = new Articles_Movements(this.mclsAppSettings.Connection, trans).FieldMaxLength("DescriptionLine1");
                ///if the size of "DescriptionLine1" is not 250 then increase it to 250
                if (intDescriptionSize != 250)
                {
                    // SQL Server, SQL Compact and SQLite get ALTER COLUMN, while MySQL gets
                    // MODIFY; both set the column to VARCHAR(250).
                    switch (mclsAppSettings.DatabaseType)
                    {
                        case ZallaFen.DataHandler.SupportedDatabases.SQLCompact:
                        case ZallaFen.DataHandler.SupportedDatabases.SQLServer:
                        case ZallaFen.DataHandler.SupportedDatabases.SQLLite:
                        case ZallaFen.DataHandler.SupportedDatabases.SQLServerExpress:
                            cmd.CommandText = "ALTER TABLE tblArticles_Movements ALTER COLUMN DescriptionLine1 VARCHAR(250)";
                            break;
                        case ZallaFen.DataHandler.SupportedDatabases.MySQL:
                            cmd.CommandText = "ALTER TABLE tblArticles_Movements MODIFY DescriptionLine1 VARCHAR(250)";
                            break;
                    }
                    // Runs only inside the length check, so when DescriptionLine1 already measures
                    // 250 no statement is sent for it.
                    this.ExecuteNonQuery(cmd, protocol);
                }

                // Commit comes before the release call, so ReleaseDatabaseFromUpdate runs only
                // after every statement succeeded and was committed; the catch block never calls
                // it.
                trans.Commit();
                this.ReleaseDatabaseFromUpdate(cmd);
            }
            catch (Exception err)
            {
                if (trans != null)
                {
                    // Undoes what the transaction still holds. On MySQL, ALTER and CREATE TABLE
                    // commit implicitly, so only work after the last DDL statement is undone
                    // there. On SQL Server the whole method's changes roll back together.
                    trans.Rollback();
                }

                // The exception is logged and not rethrown, so the method returns as if it had
                // finished. A caller sees no failure signal from this void method.
                this.mclsAppSettings.ExHandler.HandleException( err,  ZallaFen.ExHandler.enuExHandling.WriteOnly);
            }
            finally
            {
                if (cmd != null)
                {
                    // Cancel runs before Dispose so a command still pending on the shared
                    // connection is stopped. Nulling the local keeps later code in this block from
                    // reusing it.
                    cmd.Cancel();
                    cmd.Dispose();
                    cmd = null;
                }
                if (trans != null)
                {
                    // Disposing after a Commit or Rollback only releases the transaction object;
                    // the shared connection itself stays open for the next update step.
                    trans.Dispose();
                    trans = null;
                }
            }
        }

        /// <summary>
        /// Resizes tblArticles.Matchcode to VARCHAR(30) inside one transaction, using the same
        /// prepare, commit, release and rollback sequence as the version 243 step.
        /// </summary>
        private void UpdateDatabaseToVersion244(ZallaFen.ProtocolHandler protocol)
        {
            IDbTransaction trans = null;
            IDbCommand cmd = null;

            try
            {
                trans = this.mclsAppSettings.Connection.BeginTransaction();
                cmd = this.mclsAppSettings.Connection.CreateCommand();
                cmd.Transaction = trans;
                cmd.Connection = this.mclsAppSettings.Connection;

                this.PrepareDatabaseForUpdate(cmd);

                // Picks the dialect-specific statement. ALTER COLUMN serves SQL Server, SQL
                // Compact and SQLite, while MySQL uses MODIFY with the same target type.
                switch (mclsAppSettings.DatabaseType)
                {
                    case ZallaFen.DataHandler.SupportedDatabases.SQLCompact:
                    case ZallaFen.DataHandler.SupportedDatabases.SQLServer:
                    case ZallaFen.DataHandler.SupportedDatabases.SQLLite:
                    case ZallaFen.DataHandler.SupportedDatabases.SQLServerExpress:
                        cmd.CommandText = "ALTER TABLE tblArticles ALTER COLUMN Matchcode VARCHAR(30)";
                        break;
                    case ZallaFen.DataHandler.SupportedDatabases.MySQL:
                        cmd.CommandText = "ALTER TABLE tblArticles MODIFY Matchcode VARCHAR(30)";
                        break;
                }
                // Unlike the version 243 step, this call is unconditional, so the resize is sent
                // on every run, even when Matchcode already has length 30.
                this.ExecuteNonQuery(cmd, protocol);

                trans.Commit();
                this.ReleaseDatabaseFromUpdate(cmd);
            }
            catch (Exception err)
            {
                if (trans != null)
                {
                    trans.Rollback();
                }

                this.mclsAppSettings.ExHandler.HandleException( err,  ZallaFen.ExHandler.enuExHandling.WriteOnly);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Cancel();
                    cmd.Dispose();
                    cmd = null;
                }
                if (trans != null)
                {
                    trans.Dispose();
                    trans = null;
                }
            }
        }

        /// <summary>
        /// Adds a Line column to article movements, then recomputes the salary and article shares
        /// of the sales price on every row of tblDocs_Details.
        /// </summary>
        private void UpdateDatabaseToVersion245(ZallaFen.ProtocolHandler protocol)
        {
            IDbTransaction trans = null;
            IDbCommand cmd = null;

            try
            {
                trans = this.mclsAppSettings.Connection.BeginTransaction();
                cmd = this.mclsAppSettings.Connection.CreateCommand();
                cmd.Transaction = trans;
                cmd.Connection = this.mclsAppSettings.Connection;

                this.PrepareDatabaseForUpdate(cmd);

                // DEFAULT 0 gives a value to rows inserted later that omit Line; whether existing
                // rows get 0 or NULL depends on the engine.
                cmd.CommandText = "ALTER TABLE tblArticles_Movements ADD Line INT DEFAULT 0";
                this.ExecuteNonQuery(cmd, protocol);

                // There is no WHERE clause, so every document detail row is rewritten. The salary
                // share is the minutes converted to hours times the hourly rate. The article share
                // is the line total after the percentage markup or discount, minus that salary
                // share. Example: Minutes 90 and SalaryPerHour 40 give 90*40/60 = 60. Quantity 2,
                // PiecePrice 50, PlusMinusPercent 10 and PriceUnit 1 give 2*(50*110/100)/1 = 110,
                // so SalesPriceArticle = 110 - 60 = 50.
                cmd.CommandText = "UPDATE tblDocs_Details SET SalesPriceSalary = Minutes * SalaryPerHour / 60," +
                                                            "SalesPriceArticle = (Quantity * (PiecePrice * (100 + PlusMinusPercent)/100) / PriceUnit) - (Minutes * SalaryPerHour / 60)";
                this.ExecuteNonQuery(cmd, protocol);


                // Both statements commit together, so the new column and the recomputed prices
                // appear at the same time.
                trans.Commit();
                this.ReleaseDatabaseFromUpdate(cmd);
            }
            catch (Exception err)
            {
                if (trans != null)
                {
                    trans.Rollback();
                }

                this.mclsAppSettings.ExHandler.HandleException( err,  ZallaFen.ExHandler.enuExHandling.WriteOnly);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Cancel();
                    cmd.Dispose();
                    cmd = null;
                }
                if (trans != null)
                {
                    trans.Dispose();
                    trans = null;
                }
            }
        }

        /// <summary>
        /// Marks articles as serial-number capable and creates tblArticles_Serialnumbers, which
        /// links one serial number of an article to its purchase document line and its sale
        /// document line. It also adds a Datanorm prefix column to tblAdress, all in one
        /// transaction.
        /// </summary>
        private void UpdateDatabaseToVersion246(ZallaFen.ProtocolHandler protocol)
        {
            IDbTransaction trans = null;
            IDbCommand cmd = null;

            try
            {
                trans = this.mclsAppSettings.Connection.BeginTransaction();
                cmd = this.mclsAppSettings.Connection.CreateCommand();
                cmd.Transaction = trans;
                cmd.Connection = this.mclsAppSettings.Connection;

                this.PrepareDatabaseForUpdate(cmd);

                cmd.CommandText = "ALTER TABLE tblArticles ADD IsSerialnumberable BIT DEFAULT 0";
                this.ExecuteNonQuery(cmd, protocol);

                // The table starts with only the two key columns. Both are NOT NULL because they
                // later form the primary key, and a primary key cannot include nullable columns.
                cmd.CommandText = "CREATE TABLE tblArticles_Serialnumbers (IdArticle VARCHAR(15) NOT NULL,Serialnumber VARCHAR(50) NOT NULL)";
                this.ExecuteNonQuery(cmd, protocol);

                // The purchase-side columns are added one ALTER at a time after creation. Company,
                // document type, document and line default to 0, so a row without purchase data
                // reads as zero references.
                cmd.CommandText = "ALTER TABLE tblArticles_Serialnumbers ADD IdCompanyPurchase INT DEFAULT 0";
                this.ExecuteNonQuery(cmd, protocol);

                cmd.CommandText = "ALTER TABLE tblArticles_Serialnumbers ADD IdDocTypePurchase INT DEFAULT 0";
                this.ExecuteNonQuery(cmd, protocol);

                cmd.CommandText = "ALTER TABLE tblArticles_Serialnumbers ADD IdDocPurchase INT DEFAULT 0";
                this.ExecuteNonQuery(cmd, protocol);

                cmd.CommandText = "ALTER TABLE tblArticles_Serialnumbers ADD LinePurchase INT DEFAULT 0";
                this.ExecuteNonQuery(cmd, protocol);

                cmd.CommandText = "ALTER TABLE tblArticles_Serialnumbers ADD PosNrPurchase VARCHAR(18)";
                this.ExecuteNonQuery(cmd, protocol);

                cmd.CommandText = "ALTER TABLE tblArticles_Serialnumbers ADD DescriptionPurchase VARCHAR(100)";
                this.ExecuteNonQuery(cmd, protocol);
                
                // The sale-side columns mirror the purchase-side ones name for name, so one row
                // can record both where a serial number came in and where it went out.
                cmd.CommandText = "ALTER TABLE tblArticles_Serialnumbers ADD IdCompanySale INT DEFAULT 0";
                this.ExecuteNonQuery(cmd, protocol);

                cmd.CommandText = "ALTER TABLE tblArticles_Serialnumbers ADD IdDocTypeSale INT DEFAULT 0";
                this.ExecuteNonQuery(cmd, protocol);

                cmd.CommandText = "ALTER TABLE tblArticles_Serialnumbers ADD IdDocSale INT DEFAULT 0";
                this.ExecuteNonQuery(cmd, protocol);

                cmd.CommandText = "ALTER TABLE tblArticles_Serialnumbers ADD LineSale INT DEFAULT 0";
                this.ExecuteNonQuery(cmd, protocol);

                cmd.CommandText = "ALTER TABLE tblArticles_Serialnumbers ADD PosNrSale VARCHAR(18)";
                this.ExecuteNonQuery(cmd, protocol);

                cmd.CommandText = "ALTER TABLE tblArticles_Serialnumbers ADD DescriptionSale VARCHAR(100)";
                this.ExecuteNonQuery(cmd, protocol);

                // The primary key comes after the columns so it can be created on the finished
                // table. From here on, the same serial number can appear only once per article,
                // and a duplicate insert fails.
                cmd.CommandText = "ALTER TABLE tblArticles_Serialnumbers ADD CONSTRAINT PK_tblArticles_Serialnumbers PRIMARY KEY (IdArticle, Serialnumber)";
                this.ExecuteNonQuery(cmd, protocol);

                // Every IdArticle must now match an existing tblArticles.ID. The table was created
                // empty in this same method, so no existing rows can violate the constraint when
                // it is added.
                cmd.CommandText = "ALTER TABLE tblArticles_Serialnumbers ADD CONSTRAINT FK_tblArticles_Serialnumbers_tblArticles FOREIGN KEY  ([IdArticle]) REFERENCES tblArticles ([ID])";
                this.ExecuteNonQuery(cmd, protocol);

                // This column is unrelated to serial numbers but shares the transaction, so it
                // commits or rolls back together with the serial-number table.
                cmd.CommandText = "ALTER TABLE tblAdress ADD DatanormPraefix VARCHAR(10)";
                this.ExecuteNonQuery(cmd, protocol);

                // After commit, the new serial-number table and its keys are visible to all later
                // update steps that use the shared connection.
                trans.Commit();
                this.ReleaseDatabaseFromUpdate(cmd);
            }
            catch (Exception err)
            {
                if (trans != null)
                {
                    trans.Rollback();
                }

                this.mclsAppSettings.ExHandler.HandleException( err,  ZallaFen.ExHandler.enuExHandling.WriteOnly);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Cancel();
                    cmd.Dispose();
                    cmd = null;
                }
                if (trans != null)
                {
                    trans.Dispose();
                    trans = null;
                }
            }
        }

        /// <summary>
        /// Overwrites one document type's display text and adds a Formula column to calculation
        /// details, in a single transaction.
        /// </summary>
        private void UpdateDatabaseToVersion247(ZallaFen.ProtocolHandler protocol)
        {
            IDbTransaction trans = null;
            IDbCommand cmd = null;

            try
            {
                trans = this.mclsAppSettings.Connection.BeginTransaction();
                cmd = this.mclsAppSettings.Connection.CreateCommand();
                cmd.Transaction = trans;
                cmd.Connection = this.mclsAppSettings.Connection;

                this.PrepareDatabaseForUpdate(cmd);
                                
                // Targets exactly the row with ID 5. If no such row exists the UPDATE affects
                // nothing and raises no error, so the step still commits.
                cmd.CommandText = "Update tblDocs_Types Set DocText='Aufmass' WHERE ID=5";
                this.ExecuteNonQuery(cmd, protocol);

                // Formula is added without NULL or DEFAULT, so existing calculation detail rows
                // get the engine's default value, normally NULL.
                cmd.CommandText = "ALTER TABLE tblCalculations_Details ADD Formula VARCHAR(50)";
                this.ExecuteNonQuery(cmd, protocol);


                trans.Commit();
                this.ReleaseDatabaseFromUpdate(cmd);
            }
            catch (Exception err)
            {
                if (trans != null)
                {
                    trans.Rollback();
                }

                this.mclsAppSettings.ExHandler.HandleException( err,  ZallaFen.ExHandler.enuExHandling.WriteOnly);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Cancel();
                    cmd.Dispose();
                    cmd = null;
                }
                if (trans != null)
                {
                    trans.Dispose();
                    trans = null;
                }
            }
        }

        /// <summary>
        /// Adds a per-employee article search string, two further purchase rebate columns on
        /// articles and a corrected description for one document specification.
        /// </summary>
        private void UpdateDatabaseToVersion248(ZallaFen.ProtocolHandler protocol)
        {
            IDbTransaction trans = null;
            IDbCommand cmd = null;

            try
            {
                trans = this.mclsAppSettings.Connection.BeginTransaction();
                cmd = this.mclsAppSettings.Connection.CreateCommand();
                cmd.Transaction = trans;
                cmd.Connection = this.mclsAppSettings.Connection;

                this.PrepareDatabaseForUpdate(cmd);

                cmd.CommandText = "ALTER TABLE tblEmployees ADD ArticleSearchString VARCHAR(50)";
                this.ExecuteNonQuery(cmd, protocol);

                // Both rebate columns are REAL with DEFAULT 0, so new articles that omit them read
                // as having no second or third rebate.
                cmd.CommandText = "ALTER TABLE tblArticles ADD PurchaseRebat2 REAL DEFAULT 0";
                this.ExecuteNonQuery(cmd, protocol);

                cmd.CommandText = "ALTER TABLE tblArticles ADD PurchaseRebat3 REAL DEFAULT 0";
                this.ExecuteNonQuery(cmd, protocol);

                // Like the document type text change in the version 247 step, this affects only
                // the single row keyed 3010 and silently does nothing if that row is absent.
                cmd.CommandText = "Update tblDocs_Specifications Set Description='Teilrechnung' WHERE ID=3010";
                this.ExecuteNonQuery(cmd, protocol);


                trans.Commit();
                this.ReleaseDatabaseFromUpdate(cmd);
            }
            catch (Exception err)
            {
                if (trans != null)
                {
                    trans.Rollback();
                }

                this.mclsAppSettings.ExHandler.HandleException( err,  ZallaFen.ExHandler.enuExHandling.WriteOnly);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Cancel();
                    cmd.Dispose();
                    cmd = null;
                }
                if (trans != null)
                {
                    trans.Dispose();
                    trans = null;
                }
            }
        }

        /// <summary>
        /// Adds a long free-text EndText column to tblDocs, choosing the column type by database
        /// engine.
        /// </summary>
        private void UpdateDatabaseToVersion249(ZallaFen.ProtocolHandler protocol)
        {
            IDbTransaction trans = null;
            IDbCommand cmd = null;

            try
            {
                trans = this.mclsAppSettings.Connection.BeginTransaction();
                cmd = this.mclsAppSettings.Connection.CreateCommand();
                cmd.Transaction = trans;
                cmd.Connection = this.mclsAppSettings.Connection;

                this.PrepareDatabaseForUpdate(cmd);

                // SQL Compact is given MEMO and every other engine TEXT; only the type name
                // differs between the two statements.
                if (mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.SQLCompact)
                {
                    cmd.CommandText = "ALTER TABLE tblDocs ADD EndText MEMO NULL";
                }
                else
                {
                    cmd.CommandText = "ALTER TABLE tblDocs ADD EndText TEXT NULL";
                }
                this.ExecuteNonQuery(cmd, protocol);


                trans.Commit();
                this.ReleaseDatabaseFromUpdate(cmd);
            }
            catch (Exception err)
            {
                if (trans != null)
                {
                    trans.Rollback();
                }

                this.mclsAppSettings.ExHandler.HandleException( err,  ZallaFen.ExHandler.enuExHandling.WriteOnly);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Cancel();
                    cmd.Dispose();
                    cmd = null;
                }
                if (trans != null)
                {
                    trans.Dispose();
                    trans = null;
                }
            }
        }

        /// <summary>
        /// Adds the IdOutlook column to tblDocs at 50 characters. The version 259 step later widens
        /// this same column to 250, so this step must have run first.
        /// </summary>
        private void UpdateDatabaseToVersion250(ZallaFen.ProtocolHandler protocol)
        {
            IDbTransaction trans = null;
            IDbCommand cmd = null;

            try
            {
                trans = this.mclsAppSettings.Connection.BeginTransaction();
                cmd = this.mclsAppSettings.Connection.CreateCommand();
                cmd.Transaction = trans;
                cmd.Connection = this.mclsAppSettings.Connection;

                this.PrepareDatabaseForUpdate(cmd);

                cmd.CommandText = "ALTER TABLE tblDocs ADD IdOutlook VARCHAR(50)";
                this.ExecuteNonQuery(cmd, protocol);


                trans.Commit();
                this.ReleaseDatabaseFromUpdate(cmd);
            }
            catch (Exception err)
            {
                if (trans != null)
                {
                    trans.Rollback();
                }

                this.mclsAppSettings.ExHandler.HandleException( err,  ZallaFen.ExHandler.enuExHandling.WriteOnly);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Cancel();
                    cmd.Dispose();
                    cmd = null;
                }
                if (trans != null)
                {
                    trans.Dispose();
                    trans = null;
                }
            }
        }

        /// <summary>
        /// Adds two flag columns to appointments, both defaulting to 0, in one transaction.
        /// </summary>
        private void UpdateDatabaseToVersion251(ZallaFen.ProtocolHandler protocol)
        {
            IDbTransaction trans = null;
            IDbCommand cmd = null;

            try
            {
                trans = this.mclsAppSettings.Connection.BeginTransaction();
                cmd = this.mclsAppSettings.Connection.CreateCommand();
                cmd.Transaction = trans;
                cmd.Connection = this.mclsAppSettings.Connection;

                this.PrepareDatabaseForUpdate(cmd);

                // IsApproved and IsProcessed are BIT columns defaulting to 0, so new appointments
                // start as not approved and not processed.
                cmd.CommandText = "ALTER TABLE tblAppointments ADD IsApproved BIT DEFAULT 0";
                this.ExecuteNonQuery(cmd, protocol);

                cmd.CommandText = "ALTER TABLE tblAppointments ADD IsProcessed BIT DEFAULT 0";
                this.ExecuteNonQuery(cmd, protocol);

                trans.Commit();
                this.ReleaseDatabaseFromUpdate(cmd);
            }
            catch (Exception err)
            {
                if (trans != null)
                {
                    trans.Rollback();
                }

                this.mclsAppSettings.ExHandler.HandleException( err,  ZallaFen.ExHandler.enuExHandling.WriteOnly);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Cancel();
                    cmd.Dispose();
                    cmd = null;
                }
                if (trans != null)
                {
                    trans.Dispose();
                    trans = null;
                }
            }
        }

        /// <summary>
        /// Adds a Volume measure to articles as REAL with a default of 0.
        /// </summary>
        private void UpdateDatabaseToVersion252(ZallaFen.ProtocolHandler protocol)
        {
            IDbTransaction trans = null;
            IDbCommand cmd = null;

            try
            {
                trans = this.mclsAppSettings.Connection.BeginTransaction();
                cmd = this.mclsAppSettings.Connection.CreateCommand();
                cmd.Transaction = trans;
                cmd.Connection = this.mclsAppSettings.Connection;

                this.PrepareDatabaseForUpdate(cmd);

                cmd.CommandText = "ALTER TABLE tblArticles ADD Volume REAL DEFAULT 0";
                this.ExecuteNonQuery(cmd, protocol);


                trans.Commit();
                this.ReleaseDatabaseFromUpdate(cmd);
            }
            catch (Exception err)
            {
                if (trans != null)
                {
                    trans.Rollback();
                }

                this.mclsAppSettings.ExHandler.HandleException( err,  ZallaFen.ExHandler.enuExHandling.WriteOnly);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Cancel();
                    cmd.Dispose();
                    cmd = null;
                }
                if (trans != null)
                {
                    trans.Dispose();
                    trans = null;
                }
            }
        }

        /// <summary>
        /// Adds StartText to tblDocs as the counterpart of EndText from the version 249 step, using
        /// the same MEMO or TEXT choice by engine.
        /// </summary>
        private void UpdateDatabaseToVersion253(ZallaFen.ProtocolHandler protocol)
        {
            IDbTransaction trans = null;
            IDbCommand cmd = null;

            try
            {
                trans = this.mclsAppSettings.Connection.BeginTransaction();
                cmd = this.mclsAppSettings.Connection.CreateCommand();
                cmd.Transaction = trans;
                cmd.Connection = this.mclsAppSettings.Connection;

                this.PrepareDatabaseForUpdate(cmd);

                // SQL Compact again gets MEMO while the other engines get TEXT.
                if (mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.SQLCompact)
                {
                    cmd.CommandText = "ALTER TABLE tblDocs ADD StartText MEMO NULL";
                }
                else
                {
                    cmd.CommandText = "ALTER TABLE tblDocs ADD StartText TEXT NULL";
                }
                this.ExecuteNonQuery(cmd, protocol);


                trans.Commit();
                this.ReleaseDatabaseFromUpdate(cmd);
            }
            catch (Exception err)
            {
                if (trans != null)
                {
                    trans.Rollback();
                }

                this.mclsAppSettings.ExHandler.HandleException( err,  ZallaFen.ExHandler.enuExHandling.WriteOnly);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Cancel();
                    cmd.Dispose();
                    cmd = null;
                }
                if (trans != null)
                {
                    trans.Dispose();
                    trans = null;
                }
            }
        }

        /// <summary>
        /// Extends the address history table with a history type, an end date, an appointment
        /// reference and a three-part document reference, all committed together.
        /// </summary>
        private void UpdateDatabaseToVersion254(ZallaFen.ProtocolHandler protocol)
        {
            IDbTransaction trans = null;
            IDbCommand cmd = null;

            try
            {
                trans = this.mclsAppSettings.Connection.BeginTransaction();
                cmd = this.mclsAppSettings.Connection.CreateCommand();
                cmd.Transaction = trans;
                cmd.Connection = this.mclsAppSettings.Connection;

                this.PrepareDatabaseForUpdate(cmd);

                // IdHistoryType and IdAppointment are text columns, so history entries refer to
                // types and appointments by string keys rather than integers.
                cmd.CommandText = "ALTER TABLE tblAdress_History ADD IdHistoryType VARCHAR(20)";
                this.ExecuteNonQuery(cmd, protocol);

                // DateOfReportEnd is explicitly nullable, so history entries without an end date
                // stay valid.
                cmd.CommandText = "ALTER TABLE tblAdress_History ADD DateOfReportEnd DATETIME NULL";
                this.ExecuteNonQuery(cmd, protocol);

                cmd.CommandText = "ALTER TABLE tblAdress_History ADD IdAppointment VARCHAR(50)";
                this.ExecuteNonQuery(cmd, protocol);

                // The three ReferTo columns together identify one document by company, document
                // type and document id. Each defaults to 0, so an entry with no linked document
                // reads as 0, 0, 0.
                cmd.CommandText = "ALTER TABLE tblAdress_History ADD ReferToIdCompany INT DEFAULT 0";
                this.ExecuteNonQuery(cmd, protocol);

                cmd.CommandText = "ALTER TABLE tblAdress_History ADD ReferToIdDocType INT DEFAULT 0";
                this.ExecuteNonQuery(cmd, protocol);

                cmd.CommandText = "ALTER TABLE tblAdress_History ADD ReferToIdDoc INT DEFAULT 0";
                this.ExecuteNonQuery(cmd, protocol);


                trans.Commit();
                this.ReleaseDatabaseFromUpdate(cmd);
            }
            catch (Exception err)
            {
                if (trans != null)
                {
                    trans.Rollback();
                }

                this.mclsAppSettings.ExHandler.HandleException( err,  ZallaFen.ExHandler.enuExHandling.WriteOnly);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Cancel();
                    cmd.Dispose();
                    cmd = null;
                }
                if (trans != null)
                {
                    trans.Dispose();
                    trans = null;
                }
            }
        }

        /// <summary>
        /// Adds a completion flag to address history entries, defaulting to 0, in its own
        /// transaction.
        /// </summary>
        private void UpdateDatabaseToVersion255(ZallaFen.ProtocolHandler protocol)
        {
            IDbTransaction trans = null;
            IDbCommand cmd = null;

            try
            {
                trans = this.mclsAppSettings.Connection.BeginTransaction();
                cmd = this.mclsAppSettings.Connection.CreateCommand();
                cmd.Transaction = trans;
                cmd.Connection = this.mclsAppSettings.Connection;

                this.PrepareDatabaseForUpdate(cmd);

                cmd.CommandText = "ALTER TABLE tblAdress_History ADD IsCompletelyProcessed BIT DEFAULT 0";
                this.ExecuteNonQuery(cmd, protocol);


                trans.Commit();
                this.ReleaseDatabaseFromUpdate(cmd);
            }
            catch (Exception err)
            {
                if (trans != null)
                {
                    trans.Rollback();
                }

                this.mclsAppSettings.ExHandler.HandleException( err,  ZallaFen.ExHandler.enuExHandling.WriteOnly);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Cancel();
                    cmd.Dispose();
                    cmd = null;
                }
                if (trans != null)
                {
                    trans.Dispose();
                    trans = null;
                }
            }
        }

        /// <summary>
        /// Links address history entries to an address contact through an integer column defaulting
        /// to 0.
        /// </summary>
        private void UpdateDatabaseToVersion256(ZallaFen.ProtocolHandler protocol)
        {
            IDbTransaction trans = null;
            IDbCommand cmd = null;

            try
            {
                trans = this.mclsAppSettings.Connection.BeginTransaction();
                cmd = this.mclsAppSettings.Connection.CreateCommand();
                cmd.Transaction = trans;
                cmd.Connection = this.mclsAppSettings.Connection;

                this.PrepareDatabaseForUpdate(cmd);

                cmd.CommandText = "ALTER TABLE tblAdress_History ADD IdAdressContact INT DEFAULT 0";
                this.ExecuteNonQuery(cmd, protocol);


                trans.Commit();
                this.ReleaseDatabaseFromUpdate(cmd);
            }
            catch (Exception err)
            {
                if (trans != null)
                {
                    trans.Rollback();
                }

                this.mclsAppSettings.ExHandler.HandleException( err,  ZallaFen.ExHandler.enuExHandling.WriteOnly);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Cancel();
                    cmd.Dispose();
                    cmd = null;
                }
                if (trans != null)
                {
                    trans.Dispose();
                    trans = null;
                }
            }
        }

        /// <summary>
        /// Widens two DescriptionLine2 columns to 255, retypes the article installation minutes to
        /// REAL, and adds two more columns. It runs the dialect-specific changes directly inside
        /// each switch case.
        /// </summary>
        private void UpdateDatabaseToVersion257(ZallaFen.ProtocolHandler protocol)
        {
            IDbTransaction trans = null;
            IDbCommand cmd = null;

            try
            {
                trans = this.mclsAppSettings.Connection.BeginTransaction();
                cmd = this.mclsAppSettings.Connection.CreateCommand();
                cmd.Transaction = trans;
                cmd.Connection = this.mclsAppSettings.Connection;

                this.PrepareDatabaseForUpdate(cmd);

                // Here every statement executes inside its own case. A database type matching
                // neither branch skips the resize statements entirely and goes straight on to the
                // two unconditional ADD statements.
                switch (mclsAppSettings.DatabaseType)
                {
                    case ZallaFen.DataHandler.SupportedDatabases.SQLCompact:
                    case ZallaFen.DataHandler.SupportedDatabases.SQLServer:
                    case ZallaFen.DataHandler.SupportedDatabases.SQLLite:
                    case ZallaFen.DataHandler.SupportedDatabases.SQLServerExpress:
                        cmd.CommandText = "ALTER TABLE tblArticles_Movements ALTER COLUMN DescriptionLine2 VARCHAR(255)";
                        this.ExecuteNonQuery(cmd, protocol);

                        cmd.CommandText = "ALTER TABLE tblDocs_Details ALTER COLUMN DescriptionLine2 VARCHAR(255)";
                        this.ExecuteNonQuery(cmd, protocol);

                        // Retyping MinutesForInstallation to REAL lets installation times hold
                        // fractional minutes, such as 7.5.
                        cmd.CommandText = "ALTER TABLE tblArticles ALTER COLUMN MinutesForInstallation REAL";
                        this.ExecuteNonQuery(cmd, protocol);
                        break;
                    case ZallaFen.DataHandler.SupportedDatabases.MySQL:
                        cmd.CommandText = "ALTER TABLE tblArticles_Movements MODIFY DescriptionLine2 VARCHAR(255)";
                        this.ExecuteNonQuery(cmd, protocol);

                        cmd.CommandText = "ALTER TABLE tblDocs_Details MODIFY DescriptionLine2 VARCHAR(255)";
                        this.ExecuteNonQuery(cmd, protocol);

                        cmd.CommandText = "ALTER TABLE tblArticles MODIFY MinutesForInstallation REAL";
                        this.ExecuteNonQuery(cmd, protocol);

                        break;
                }

                // These two ADDs run for every database type, after whichever resize branch
                // matched.
                cmd.CommandText = "ALTER TABLE tblArticles ADD IsAlreadyUsed BIT DEFAULT 0";
                this.ExecuteNonQuery(cmd, protocol);

                cmd.CommandText = "ALTER TABLE tblDocs ADD IdFreeDocSpecification INT DEFAULT 0";
                this.ExecuteNonQuery(cmd, protocol);


                trans.Commit();
                this.ReleaseDatabaseFromUpdate(cmd);
            }
            catch (Exception err)
            {
                if (trans != null)
                {
                    trans.Rollback();
                }

                this.mclsAppSettings.ExHandler.HandleException( err,  ZallaFen.ExHandler.enuExHandling.WriteOnly);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Cancel();
                    cmd.Dispose();
                    cmd = null;
                }
                if (trans != null)
                {
                    trans.Dispose();
                    trans = null;
                }
            }
        }

        /// <summary>
        /// Classifies article types with a new integer column and adds two time-recording flags to
        /// employee working times, in one transaction.
        /// </summary>
        private void UpdateDatabaseToVersion258(ZallaFen.ProtocolHandler protocol)
        {
            IDbTransaction trans = null;
            IDbCommand cmd = null;

            try
            {
                trans = this.mclsAppSettings.Connection.BeginTransaction();
                cmd = this.mclsAppSettings.Connection.CreateCommand();
                cmd.Transaction = trans;
                cmd.Connection = this.mclsAppSettings.Connection;

                this.PrepareDatabaseForUpdate(cmd);

                // Artikelarten aktualisieren
                cmd.CommandText = "ALTER TABLE tblArticles_Types ADD ArticleType INT DEFAULT 0";
                this.ExecuteNonQuery(cmd, protocol);
                // Depending on the engine, adding a column with DEFAULT 0 may leave existing rows
                // NULL. This UPDATE sets every row to 0 explicitly, so all existing article types
                // start out in class 0.
                cmd.CommandText = "UPDATE tblArticles_Types SET ArticleType = 0";
                this.ExecuteNonQuery(cmd, protocol);

                // Projektzeiterfassung aktualisieren
                cmd.CommandText = "ALTER TABLE tblEmployees_WorkingTimes ADD IsChargeHour BIT DEFAULT 0";
                // Both working-time flags are BIT columns defaulting to 0. Unlike ArticleType,
                // existing rows get no follow-up UPDATE here, so their value depends on the
                // engine's behaviour when a column is added.
                this.ExecuteNonQuery(cmd, protocol);
                cmd.CommandText = "ALTER TABLE tblEmployees_WorkingTimes ADD IsForInvoice BIT DEFAULT 0";
                this.ExecuteNonQuery(cmd, protocol);

                trans.Commit();
                this.ReleaseDatabaseFromUpdate(cmd);
            }
            catch (Exception err)
            {
                if (trans != null)
                {
                    trans.Rollback();
                }

                this.mclsAppSettings.ExHandler.HandleException( err,  ZallaFen.ExHandler.enuExHandling.WriteOnly);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Cancel();
                    cmd.Dispose();
                    cmd = null;
                }
                if (trans != null)
                {
                    trans.Dispose();
                    trans = null;
                }
            }
        }

        /// <summary>
        /// Widens the IdOutlook column in three tables to 250 characters and adds a per-document-ID
        /// mail template column. It relies on the tblDocs.IdOutlook column that the version 250
        /// step adds.
        /// </summary>
        private void UpdateDatabaseToVersion259(ZallaFen.ProtocolHandler protocol)
        {
            IDbTransaction trans = null;
            IDbCommand cmd = null;

            try
            {
                trans = this.mclsAppSettings.Connection.BeginTransaction();
                cmd = this.mclsAppSettings.Connection.CreateCommand();
                cmd.Transaction = trans;
                cmd.Connection = this.mclsAppSettings.Connection;

                this.PrepareDatabaseForUpdate(cmd);

                // Outlook-ID Spalten vergrößern!
                switch (mclsAppSettings.DatabaseType)
                {
                    // The non-MySQL engines use ALTER COLUMN and MySQL uses MODIFY. Any other
                    // database type runs no resize and continues with the TemplateForMail column.
                    case ZallaFen.DataHandler.SupportedDatabases.SQLCompact:
                    case ZallaFen.DataHandler.SupportedDatabases.SQLServer:
                    case ZallaFen.DataHandler.SupportedDatabases.SQLLite:
                    case ZallaFen.DataHandler.SupportedDatabases.SQLServerExpress:
                        cmd.CommandText = "ALTER TABLE tblDocs ALTER COLUMN IdOutlook VARCHAR(250)";
                        this.ExecuteNonQuery(cmd, protocol);

                        cmd.CommandText = "ALTER TABLE tblAdress ALTER COLUMN IdOutlook VARCHAR(250)";
                        this.ExecuteNonQuery(cmd, protocol);

                        cmd.CommandText = "ALTER TABLE tblEmployees ALTER COLUMN IdOutlook VARCHAR(250)";
                        this.ExecuteNonQuery(cmd, protocol);
                        break;
                    case ZallaFen.DataHandler.SupportedDatabases.MySQL:

                        cmd.CommandText = "ALTER TABLE tblDocs MODIFY IdOutlook VARCHAR(250)";
                        this.ExecuteNonQuery(cmd, protocol);

                        cmd.CommandText = "ALTER TABLE tblAdress MODIFY IdOutlook VARCHAR(250)";
                        this.ExecuteNonQuery(cmd, protocol);

                        cmd.CommandText = "ALTER TABLE tblEmployees MODIFY IdOutlook VARCHAR(250)";
                        this.ExecuteNonQuery(cmd, protocol);

                        break;
                }

                // Standard Dokument für Mailversand spezifisch nach Druckvorlage!
                cmd.CommandText = "ALTER TABLE tblDocs_Ids ADD TemplateForMail VARCHAR(128)";
                // TemplateForMail is added on every engine, whichever resize branch ran, and it is
                // committed together with the resizes.
                this.ExecuteNonQuery(cmd, protocol);

                trans.Commit();
                this.ReleaseDatabaseFromUpdate(cmd);
            }
            catch (Exception err)
            {
                if (trans != null)
                {
                    trans.Rollback();
                }

                this.mclsAppSettings.ExHandler.HandleException(err, ZallaFen.ExHandler.enuExHandling.WriteOnly);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Cancel();
                    cmd.Dispose();
                    cmd = null;
                }
                if (trans != null)
                {
                    trans.Dispose();
                    trans = null;
                }
            }
        }

        /// <summary>
        /// Adds an accounting identifier to each document type, as a VARCHAR(20) column, in its own
        /// transaction.
        /// </summary>
        private void UpdateDatabaseToVersion261(ZallaFen.ProtocolHandler protocol)
        {
            IDbTransaction trans = null;
            IDbCommand cmd = null;

            try
            {
                trans = this.mclsAppSettings.Connection.BeginTransaction();
                cmd = this.mclsAppSettings.Connection.CreateCommand();
                cmd.Transaction = trans;
                cmd.Connection = this.mclsAppSettings.Connection;

                this.PrepareDatabaseForUpdate(cmd);

                // No DEFAULT or NULL clause is given, so existing document types get the engine's
                // default value for the new column, normally NULL.
                cmd.CommandText = "ALTER TABLE tblDocs_Types ADD IdForAccounting VARCHAR(20)";
                this.ExecuteNonQuery(cmd, protocol);

                trans.Commit();
                this.ReleaseDatabaseFromUpdate(cmd);
            }
            catch (Exception err)
            {
                if (trans != null)
                {
                    trans.Rollback();
                }

                // As in every step, the error is logged in WriteOnly mode and not rethrown. The
                // transaction has already been rolled back at this point, and
                // ReleaseDatabaseFromUpdate has not been called.
                this.mclsAppSettings.ExHandler.HandleException(err, ZallaFen.ExHandler.enuExHandling.WriteOnly);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Cancel();
                    cmd.Dispose();
                    cmd = null;
                }
                if (trans != null)
                {
                    trans.Dispose();
                    trans = null;
                }
            }
        }
        #endregion /Private-Methods
    }
}
