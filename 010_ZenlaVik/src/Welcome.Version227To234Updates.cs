/*
 * Applies database schema and seed-data upgrades, one method per version step: 227, 228, 229,
 * 2295, 2297, 2298, 2299, 231, 232, 233 and 234. Every method follows the same sequence. It opens
 * a transaction on the shared mclsAppSettings.Connection, binds one reusable command to it and
 * passes that command to PrepareDatabaseForUpdate. It then runs its statements one at a time
 * through ExecuteNonQuery with the caller's ProtocolHandler, commits, and calls
 * ReleaseDatabaseFromUpdate. Any exception rolls the transaction back and goes to ExHandler. The
 * command and transaction are disposed in finally. The methods do not call each other, but some
 * build on earlier steps: UpdateDatabaseToVersion234 drops tblDocs_Details_Sets, the table
 * UpdateDatabaseToVersion231 extends.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

using ZallaFen;
using ZallaFen.ProgressForms;
using static ZallaFen.DataHandler;
using static ZallaFen.ExHandler;

namespace ZenlaVik {
	public partial class Welcome
	{
		#region Private methods
		//Version update methods
		private void UpdateDatabaseToVersion227(ProtocolHandler protocol)
		{
			// Creates the error group and error code tables and reshapes the object history and
			// detail columns. Both locals start as null so the catch and finally blocks can tell
			// how far setup got. If BeginTransaction throws, objTransaction stays null, so no
			// Rollback or Dispose is attempted on it. If CreateCommand throws, the transaction
			// already exists and is rolled back.
			IDbTransaction objTransaction = null;
			IDbCommand command = null;

			try
			{
				// The transaction is opened on the shared application connection, so that
				// connection has to be open before this method is called for BeginTransaction to
				// succeed.
				objTransaction = mclsAppSettings.Connection.BeginTransaction();

				command = mclsAppSettings.Connection.CreateCommand();
				// Binding the command to the transaction puts every statement run through it into
				// the one unit that Commit or Rollback later ends. The same command object is
				// reused for each statement by replacing CommandText.
				command.Transaction = objTransaction;
				command.Connection = mclsAppSettings.Connection;

				// PrepareDatabaseForUpdate receives the command after it is tied to the
				// transaction, so anything it executes through this command belongs to the same
				// unit of work.
				this.PrepareDatabaseForUpdate(command);

				// tblError_Groups has to exist first because the foreign key added below on
				// tblError_Codes points at its ID column.
				command.CommandText = "CREATE TABLE tblError_Groups (" +
																	"ID VARCHAR(15) NOT NULL PRIMARY KEY," +
																	"Description VARCHAR(100) NULL," +
																	"IdObjectMainGroup VARCHAR(15) NULL," +
																	"IdObjectSubGroup VARCHAR(15) NULL," +
																	"Details VARCHAR(50) NULL)";
				this.ExecuteNonQuery(command, protocol);

				// The table is created without a key, and its composite primary key is added by
				// the next statement.
				command.CommandText = "CREATE TABLE tblError_Codes (" +
																	"ID VARCHAR(15) NOT NULL," +
																	"Grouping VARCHAR(15) NOT NULL," +
																	"ErrorType VARCHAR(1) NOT NULL," +
																	"Description VARCHAR(100) NULL," +
																	"Details VARCHAR(50) NULL)";
				this.ExecuteNonQuery(command, protocol);

				// The key spans three columns, so one ID can repeat as long as the group or the
				// one-character type differs. For example, ID 'E1' in group 'G1' with type 'A' and
				// the same ID with type 'B' are two valid rows.
				command.CommandText = "ALTER TABLE tblError_Codes ADD CONSTRAINT PK_tblError_Codes " +
																	"PRIMARY KEY (ID, Grouping, ErrorType)";
				this.ExecuteNonQuery(command, protocol);

				// Grouping is VARCHAR(15), the same width as tblError_Groups.ID. After this
				// constraint, every error code row must name a group ID that already exists, so
				// group rows have to be inserted before their codes.
				command.CommandText = "ALTER TABLE tblError_Codes ADD CONSTRAINT FK_tblError_Codes_tblError_Groups " +
																	"FOREIGN KEY  ([Grouping]) " +
																	"REFERENCES tblError_Groups ([ID])";
				this.ExecuteNonQuery(command, protocol);

				// Dropping IdEmployee2 and IdEmployee3 discards whatever values those columns held
				// in tblObjects_Details_History once the transaction commits.
				command.CommandText = "ALTER TABLE tblObjects_Details_History DROP COLUMN IdEmployee2";
				this.ExecuteNonQuery(command, protocol);

				command.CommandText = "ALTER TABLE tblObjects_Details_History DROP COLUMN IdEmployee3";
				this.ExecuteNonQuery(command, protocol);

				// ErrorCode1 and ErrorCode2 have the same width as tblError_Codes.ID, but no
				// constraint ties them to that table.
				command.CommandText = "ALTER TABLE tblObjects_Details_History ADD ErrorCode1 VARCHAR(15) NULL";
				this.ExecuteNonQuery(command, protocol);

				command.CommandText = "ALTER TABLE tblObjects_Details_History ADD ErrorCode2 VARCHAR(15) NULL";
				this.ExecuteNonQuery(command, protocol);

				// Two extra free text columns for tblObjects_Details, both nullable so existing
				// rows need no value.
				command.CommandText = "ALTER TABLE tblObjects_Details ADD TextField6 VARCHAR(50) NULL";
				this.ExecuteNonQuery(command, protocol);

				command.CommandText = "ALTER TABLE tblObjects_Details ADD TextField7 VARCHAR(50) NULL";
				this.ExecuteNonQuery(command, protocol);


				// Commit is reached only if every statement above ran without an exception. An
				// exception anywhere earlier jumps to the catch block, so this path never commits
				// a partial set of changes.
				objTransaction.Commit();

				// ReleaseDatabaseFromUpdate runs only after a successful commit; the catch path
				// does not call it.
				this.ReleaseDatabaseFromUpdate(command);
			}
			catch (Exception exc)
			{
				// The null check covers the case where BeginTransaction itself threw, which leaves
				// nothing to roll back.
				if (objTransaction != null)
				{
					objTransaction.Rollback();
				}
				
				// The exception is handed to ExHandler with ShowDetails and is not rethrown. The
				// method then returns normally, so its void return gives the caller no sign of
				// whether the update succeeded.
				this.mclsAppSettings.ExHandler.HandleException(exc, enuExHandling.ShowDetails);
			}
			finally
			{
				if (command != null)
				{
					// This runs after both commit and rollback. The command is cancelled and
					// disposed before the transaction it references, and the local is cleared.
					command.Cancel();
					command.Dispose();
					command = null;
				}

				if (objTransaction != null)
				{
					// The transaction is disposed last, after the command that was bound to it has
					// been released.
					objTransaction.Dispose();
					objTransaction = null;
				}
			}
		}
		/// <summary>
		/// Adds three bit status flags to tblDocs, IdOutlook text columns to tblAdress and
		/// tblEmployees, and a minimum order amount to tblArticles. It also registers document type
		/// 57 with a numbering row.
		/// </summary>
		private void UpdateDatabaseToVersion228(ProtocolHandler protocol)
		{
			IDbTransaction objTransaction = null;
			IDbCommand command = null;

			try
			{
				objTransaction = mclsAppSettings.Connection.BeginTransaction();

				command = mclsAppSettings.Connection.CreateCommand();
				command.Transaction = objTransaction;
				command.Connection = mclsAppSettings.Connection;

				this.PrepareDatabaseForUpdate(command);

                // DEFAULT 0 applies to rows inserted later; how existing tblDocs rows are filled
                // for a new column depends on the database in use.
                command.CommandText = "ALTER TABLE tblDocs ADD FreeStatus1 BIT DEFAULT 0";
				this.ExecuteNonQuery(command, protocol);

                command.CommandText = "ALTER TABLE tblDocs ADD FreeStatus2 BIT DEFAULT 0";
				this.ExecuteNonQuery(command, protocol);
				
                command.CommandText = "ALTER TABLE tblDocs ADD FreeStatus3 BIT DEFAULT 0";
				this.ExecuteNonQuery(command, protocol);

				command.CommandText = "ALTER TABLE tblAdress ADD IdOutlook VARCHAR(50) NULL";
				this.ExecuteNonQuery(command, protocol);

				command.CommandText = "ALTER TABLE tblEmployees ADD IdOutlook VARCHAR(50) NULL";
				this.ExecuteNonQuery(command, protocol);

				// REAL with DEFAULT 0 gives MinimumOrderAmount a numeric default, unlike the
				// nullable text columns added just before it.
				command.CommandText = "ALTER TABLE tblArticles ADD MinimumOrderAmount REAL DEFAULT 0";
				this.ExecuteNonQuery(command, protocol);

				// The tblDocs_Types row for ID 57 is inserted before the tblDocs_Ids row that
				// names it in IdDocType. Because both share the transaction, after commit either
				// both rows exist or neither does.
				command.CommandText = "INSERT INTO tblDocs_Types (ID, TemplateType, DocText) " +
											"VALUES (57, 'sup_note', 'Eingangslieferschein')";
				this.ExecuteNonQuery(command, protocol);
				// The numbering row is for company 1 with NextDocId 1000, Increment 1 and
				// UseNextDocIdFrom 0. The C# escape "\\" yields one backslash in the SQL text, so
				// DocPath is stored literally as {AppPath}\Docs\ with the placeholder kept as
				// written.
				command.CommandText = "INSERT INTO tblDocs_Ids (IdCompany, IdDocType, NextDocId, Increment, DocPath, Template, UseNextDocIdFrom) " +
											"VALUES (1, 57, 1000, 1, '{AppPath}\\Docs\\', 'Default', 0)";
				this.ExecuteNonQuery(command, protocol);


				// Commit makes the schema changes and both seed rows permanent together.
				objTransaction.Commit();

				this.ReleaseDatabaseFromUpdate(command);
			}
			catch (Exception exc)
			{
				if (objTransaction != null)
				{
					objTransaction.Rollback();
				}
				
				this.mclsAppSettings.ExHandler.HandleException(exc, enuExHandling.ShowDetails);
			}
			finally
			{
				if (command != null)
				{
					command.Cancel();
					command.Dispose();
					command = null;
				}

				if (objTransaction != null)
				{
					objTransaction.Dispose();
					objTransaction = null;
				}
			}
		}
        /// <summary>
        /// Adds a single XMLExported bit column to tblDocs. Even for one statement, the full
        /// transaction, prepare and release sequence is kept, so this step behaves like the larger
        /// ones on failure.
        /// </summary>
        private void UpdateDatabaseToVersion229(ProtocolHandler protocol)
        {
            IDbTransaction objTransaction = null;
            IDbCommand command = null;

            try
            {
                objTransaction = mclsAppSettings.Connection.BeginTransaction();

                command = mclsAppSettings.Connection.CreateCommand();
                command.Transaction = objTransaction;
                command.Connection = mclsAppSettings.Connection;

                this.PrepareDatabaseForUpdate(command);

                // A second run against an already updated database would hit an existing column.
                // The resulting exception, if it reaches this method, leads to rollback and the
                // ExHandler report.
                command.CommandText = "ALTER TABLE tblDocs ADD XMLExported BIT DEFAULT 0";
                this.ExecuteNonQuery(command, protocol);

                objTransaction.Commit();

                this.ReleaseDatabaseFromUpdate(command);
            }
            catch (Exception exc)
            {
                if (objTransaction != null)
                {
                    objTransaction.Rollback();
                }

                this.mclsAppSettings.ExHandler.HandleException(exc, enuExHandling.ShowDetails);
            }
            finally
            {
                if (command != null)
                {
                    command.Cancel();
                    command.Dispose();
                    command = null;
                }

                if (objTransaction != null)
                {
                    objTransaction.Dispose();
                    objTransaction = null;
                }
            }
        }
		/// <summary>
		/// Extends tblObjects_Details_History with three nullable text fields and two numeric
		/// fields.
		/// </summary>
		private void UpdateDatabaseToVersion2295(ProtocolHandler protocol)
		{
			IDbTransaction objTransaction = null;
			IDbCommand command = null;

			try
			{
				objTransaction = mclsAppSettings.Connection.BeginTransaction();

				command = mclsAppSettings.Connection.CreateCommand();
				command.Transaction = objTransaction;
				command.Connection = mclsAppSettings.Connection;

				this.PrepareDatabaseForUpdate(command);

				// TextField1 to TextField3 use the same VARCHAR(50) NULL shape that
				// UpdateDatabaseToVersion227 gave TextField6 and TextField7 on tblObjects_Details.
				command.CommandText = "ALTER TABLE tblObjects_Details_History ADD TextField1 VARCHAR(50) NULL";
				this.ExecuteNonQuery(command, protocol);
				command.CommandText = "ALTER TABLE tblObjects_Details_History ADD TextField2 VARCHAR(50) NULL";
				this.ExecuteNonQuery(command, protocol);
				command.CommandText = "ALTER TABLE tblObjects_Details_History ADD TextField3 VARCHAR(50) NULL";
				this.ExecuteNonQuery(command, protocol);

                // SingleField1 and SingleField2 are REAL with DEFAULT 0 rather than nullable, like
                // the other numeric additions in these methods.
                command.CommandText = "ALTER TABLE tblObjects_Details_History ADD SingleField1 REAL DEFAULT 0";
				this.ExecuteNonQuery(command, protocol);
				command.CommandText = "ALTER TABLE tblObjects_Details_History ADD SingleField2 REAL DEFAULT 0";
				this.ExecuteNonQuery(command, protocol);


				objTransaction.Commit();

				this.ReleaseDatabaseFromUpdate(command);
			}
			catch (Exception exc)
			{
				if (objTransaction != null)
				{
					objTransaction.Rollback();
				}
				
				this.mclsAppSettings.ExHandler.HandleException(exc, enuExHandling.ShowDetails);
			}
			finally
			{
				if (command != null)
				{
					command.Cancel();
					command.Dispose();
					command = null;
				}

				if (objTransaction != null)
				{
					objTransaction.Dispose();
					objTransaction = null;
				}
			}
		}
		/// <summary>
		/// Creates the driver log book table and the cars table, then links each log book entry to
		/// a car through IdCar.
		/// </summary>
		private void UpdateDatabaseToVersion2297(ProtocolHandler protocol)
		{
			IDbTransaction objTransaction = null;
			IDbCommand command = null;

			try
			{
				objTransaction = mclsAppSettings.Connection.BeginTransaction();

				command = mclsAppSettings.Connection.CreateCommand();
				command.Transaction = objTransaction;
				command.Connection = mclsAppSettings.Connection;

				this.PrepareDatabaseForUpdate(command);

                // The table starts with only an identity key and a required booking date. Every
                // other column is added by its own ALTER statement, so each addition passes
                // through ExecuteNonQuery and the protocol separately.
                command.CommandText = "CREATE TABLE tblLogBook_Driver (" +
                                                                "IdAuto INT IDENTITY PRIMARY KEY," +
                                                                "DateOfBooking DATETIME NOT NULL)";
				this.ExecuteNonQuery(command, protocol);

                command.CommandText = "ALTER TABLE tblLogBook_Driver ADD StartValue REAL DEFAULT 0";
				this.ExecuteNonQuery(command, protocol);

                command.CommandText = "ALTER TABLE tblLogBook_Driver ADD EndValue REAL DEFAULT 0";
				this.ExecuteNonQuery(command, protocol);

                command.CommandText = "ALTER TABLE tblLogBook_Driver ADD Distance REAL DEFAULT 0";
				this.ExecuteNonQuery(command, protocol);

                command.CommandText = "ALTER TABLE tblLogBook_Driver ADD IdType INT DEFAULT 0";
				this.ExecuteNonQuery(command, protocol);

                command.CommandText = "ALTER TABLE tblLogBook_Driver ADD IdEmployee VARCHAR(15) NULL";
				this.ExecuteNonQuery(command, protocol);

				// The long text type depends on the configured database: Access gets MEMO, and
				// every other DatabaseType value gets TEXT.
				if (mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.Access)
				{
					command.CommandText = "ALTER TABLE tblLogBook_Driver ADD Remark MEMO";
				}
				else
				{
					command.CommandText = "ALTER TABLE tblLogBook_Driver ADD Remark TEXT";
				}
				this.ExecuteNonQuery(command, protocol);

                // The ReferTo columns and IdCompany are plain integers defaulting to 0, with no
                // constraints linking them to other tables.
                command.CommandText = "ALTER TABLE tblLogBook_Driver ADD ReferToIdCompany INT DEFAULT 0";
				this.ExecuteNonQuery(command, protocol);

                command.CommandText = "ALTER TABLE tblLogBook_Driver ADD ReferToIdDocType INT DEFAULT 0";
				this.ExecuteNonQuery(command, protocol);

                command.CommandText = "ALTER TABLE tblLogBook_Driver ADD ReferToIdDoc INT DEFAULT 0";
				this.ExecuteNonQuery(command, protocol);

                command.CommandText = "ALTER TABLE tblLogBook_Driver ADD IdCompany INT DEFAULT 0";
				this.ExecuteNonQuery(command, protocol);

                command.CommandText = "ALTER TABLE tblLogBook_Driver ADD IdCar VARCHAR(15) NULL";
				this.ExecuteNonQuery(command, protocol);

                // PartPrivate and SumBusiness are the last two numeric columns; both default to 0
                // like Distance and the start and end values.
                command.CommandText = "ALTER TABLE tblLogBook_Driver ADD PartPrivate REAL DEFAULT 0";
				this.ExecuteNonQuery(command, protocol);

                command.CommandText = "ALTER TABLE tblLogBook_Driver ADD SumBusiness REAL DEFAULT 0";
				this.ExecuteNonQuery(command, protocol);


                // tblCars is created after the log book table but before the foreign key below,
                // which needs both tables to exist.
                command.CommandText = "CREATE TABLE tblCars (" +
                                                                "ID VARCHAR(15) NOT NULL PRIMARY KEY," +
                                                                "CarName1 VARCHAR(40) NULL," +
                                                                "CarName2 VARCHAR(40) NULL," +
                                                                "CarType INT DEFAULT 0," +
                                                                "Model VARCHAR(50) NULL," +
                                                                "Weight REAL DEFAULT 0," +
                                                                "HP REAL DEFAULT 0," +
                                                                "DateOfPurchase DATETIME NULL," +
                                                                "PurchasePrice MONEY DEFAULT 0," +
                                                                "YearOfManufactury INT DEFAULT 0)";
				this.ExecuteNonQuery(command, protocol);

				// The same database-dependent long text choice as for the log book Remark column.
				if (mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.Access)
				{
					command.CommandText = "ALTER TABLE tblCars ADD Remark MEMO";
				}
				else
				{
					command.CommandText = "ALTER TABLE tblCars ADD Remark TEXT";
				}
				this.ExecuteNonQuery(command, protocol);


                // The key is added last. IdCar is VARCHAR(15) NULL, matching tblCars.ID, so a log
                // book row must either leave IdCar null or name an existing car.
                command.CommandText = "ALTER TABLE tblLogBook_Driver ADD CONSTRAINT FK_tblLogBook_Driver_tblCars " +
                                                                "FOREIGN KEY  ([IdCar]) " +
                                                                "REFERENCES tblCars ([ID])";
				this.ExecuteNonQuery(command, protocol);


				// Commit covers both new tables, all added columns and the link between them.
				objTransaction.Commit();

				this.ReleaseDatabaseFromUpdate(command);
			}
			catch (Exception exc)
			{
				if (objTransaction != null)
				{
					objTransaction.Rollback();
				}
				
				this.mclsAppSettings.ExHandler.HandleException(exc, enuExHandling.ShowDetails);
			}
			finally
			{
				if (command != null)
				{
					command.Cancel();
					command.Dispose();
					command = null;
				}

				if (objTransaction != null)
				{
					objTransaction.Dispose();
					objTransaction = null;
				}
			}
		}
		/// <summary>
		/// Adds two REAL columns, StreetTaxes and Toll, to tblDocs, each defaulting to 0.
		/// </summary>
		private void UpdateDatabaseToVersion2298(ProtocolHandler protocol)
		{
			IDbTransaction objTransaction = null;
			IDbCommand command = null;

			try
			{
				objTransaction = mclsAppSettings.Connection.BeginTransaction();

				command = mclsAppSettings.Connection.CreateCommand();
				command.Transaction = objTransaction;
				command.Connection = mclsAppSettings.Connection;

				this.PrepareDatabaseForUpdate(command);

                command.CommandText = "ALTER TABLE tblDocs ADD StreetTaxes REAL DEFAULT 0";
				this.ExecuteNonQuery(command, protocol);

                command.CommandText = "ALTER TABLE tblDocs ADD Toll REAL DEFAULT 0";
				this.ExecuteNonQuery(command, protocol);


				// With only two statements, a failure in the second still rolls back the first,
				// because both share the transaction.
				objTransaction.Commit();

				this.ReleaseDatabaseFromUpdate(command);
			}
			catch (Exception exc)
			{
				if (objTransaction != null)
				{
					objTransaction.Rollback();
				}
				
				this.mclsAppSettings.ExHandler.HandleException(exc, enuExHandling.ShowDetails);
			}
			finally
			{
				if (command != null)
				{
					command.Cancel();
					command.Dispose();
					command = null;
				}

				if (objTransaction != null)
				{
					objTransaction.Dispose();
					objTransaction = null;
				}
			}
		}
		/// <summary>
		/// Registers document type 59 and its numbering row, following the same pattern
		/// UpdateDatabaseToVersion228 uses for type 57.
		/// </summary>
		private void UpdateDatabaseToVersion2299(ProtocolHandler protocol)
		{
			IDbTransaction objTransaction = null;
			IDbCommand command = null;

			try
			{
				objTransaction = mclsAppSettings.Connection.BeginTransaction();

				command = mclsAppSettings.Connection.CreateCommand();
				command.Transaction = objTransaction;
				command.Connection = mclsAppSettings.Connection;

				this.PrepareDatabaseForUpdate(command);

				// The document type row is inserted first, so the numbering row below can name ID
				// 59 as its IdDocType.
				command.CommandText = "INSERT INTO tblDocs_Types (ID, TemplateType, DocText) " +
											"VALUES (59, 'sup_invoice', 'Eingangsrechnung')";
				this.ExecuteNonQuery(command, protocol);
				// The numbering row is for company 1, starting at NextDocId 1000 with Increment 1.
				// DocPath is again stored literally as {AppPath}\Docs\.
				command.CommandText = "INSERT INTO tblDocs_Ids (IdCompany, IdDocType, NextDocId, Increment, DocPath, Template, UseNextDocIdFrom) " +
											"VALUES (1, 59, 1000, 1, '{AppPath}\\Docs\\', 'Default', 0)";
				this.ExecuteNonQuery(command, protocol);


				objTransaction.Commit();

				this.ReleaseDatabaseFromUpdate(command);
			}
			catch (Exception exc)
			{
				if (objTransaction != null)
				{
					objTransaction.Rollback();
				}
				
				this.mclsAppSettings.ExHandler.HandleException(exc, enuExHandling.ShowDetails);
			}
			finally
			{
				if (command != null)
				{
					command.Cancel();
					command.Dispose();
					command = null;
				}

				if (objTransaction != null)
				{
					objTransaction.Dispose();
					objTransaction = null;
				}
			}
		}
		/// <summary>
		/// Adds the same set of integer reference columns (kind of business, import and export
		/// statistics, kind of transport) to articles, document details and document detail sets.
		/// It also adds a country reference to tblCompanies.
		/// </summary>
		private void UpdateDatabaseToVersion231(ProtocolHandler protocol)
		{
			IDbTransaction objTransaction = null;
			IDbCommand command = null;

			try
			{
				objTransaction = mclsAppSettings.Connection.BeginTransaction();

				command = mclsAppSettings.Connection.CreateCommand();
				command.Transaction = objTransaction;
				command.Connection = mclsAppSettings.Connection;

				this.PrepareDatabaseForUpdate(command);


				// KN8 is declared without a NULL or DEFAULT clause, so whether it accepts nulls is
				// left to the database's own default, unlike the other columns added here.
				command.CommandText = "ALTER TABLE tblArticles ADD KN8 VARCHAR(8)";
				this.ExecuteNonQuery(command, protocol);

                command.CommandText = "ALTER TABLE tblArticles ADD IdKindOfBusiness INT DEFAULT 0";
				this.ExecuteNonQuery(command, protocol);

                command.CommandText = "ALTER TABLE tblArticles ADD IdStatisticImport INT DEFAULT 0";
				this.ExecuteNonQuery(command, protocol);

                command.CommandText = "ALTER TABLE tblArticles ADD IdStatisticExport INT DEFAULT 0";
				this.ExecuteNonQuery(command, protocol);

                command.CommandText = "ALTER TABLE tblArticles ADD IdKindOfTransport INT DEFAULT 0";
				this.ExecuteNonQuery(command, protocol);

                // StatisticalValue is added only to tblArticles; the detail tables below receive
                // just the four integer IDs.
                command.CommandText = "ALTER TABLE tblArticles ADD StatisticalValue REAL DEFAULT 0";
				this.ExecuteNonQuery(command, protocol);


                // tblDocs_Details receives the same four integer columns as tblArticles, each
                // defaulting to 0.
                command.CommandText = "ALTER TABLE tblDocs_Details ADD IdKindOfBusiness INT DEFAULT 0";
				this.ExecuteNonQuery(command, protocol);

                command.CommandText = "ALTER TABLE tblDocs_Details ADD IdStatisticImport INT DEFAULT 0";
				this.ExecuteNonQuery(command, protocol);

                command.CommandText = "ALTER TABLE tblDocs_Details ADD IdStatisticExport INT DEFAULT 0";
				this.ExecuteNonQuery(command, protocol);

                command.CommandText = "ALTER TABLE tblDocs_Details ADD IdKindOfTransport INT DEFAULT 0";
				this.ExecuteNonQuery(command, protocol);


                // These columns on tblDocs_Details_Sets are removed again when
                // UpdateDatabaseToVersion234 drops the whole table.
                command.CommandText = "ALTER TABLE tblDocs_Details_Sets ADD IdKindOfBusiness INT DEFAULT 0";
				this.ExecuteNonQuery(command, protocol);

                command.CommandText = "ALTER TABLE tblDocs_Details_Sets ADD IdStatisticImport INT DEFAULT 0";
				this.ExecuteNonQuery(command, protocol);

                command.CommandText = "ALTER TABLE tblDocs_Details_Sets ADD IdStatisticExport INT DEFAULT 0";
				this.ExecuteNonQuery(command, protocol);

                command.CommandText = "ALTER TABLE tblDocs_Details_Sets ADD IdKindOfTransport INT DEFAULT 0";
				this.ExecuteNonQuery(command, protocol);


                // IdCountry defaults to 0 and has no constraint tying it to another table.
                command.CommandText = "ALTER TABLE tblCompanies ADD IdCountry INT DEFAULT 0";
				this.ExecuteNonQuery(command, protocol);


				// Commit covers all sixteen column additions across the four tables at once.
				objTransaction.Commit();

				this.ReleaseDatabaseFromUpdate(command);
			}
			catch (Exception exc)
			{
				if (objTransaction != null)
				{
					objTransaction.Rollback();
				}
				
				this.mclsAppSettings.ExHandler.HandleException(exc, enuExHandling.ShowDetails);
			}
			finally
			{
				if (command != null)
				{
					command.Cancel();
					command.Dispose();
					command = null;
				}

				if (objTransaction != null)
				{
					objTransaction.Dispose();
					objTransaction = null;
				}
			}
		}
		/// <summary>
		/// Sets the four delivery address columns of tblDocs to nullable VARCHAR(40), using the
		/// column-change syntax each database accepts.
		/// </summary>
		private void UpdateDatabaseToVersion232(ProtocolHandler protocol)
		{
			IDbTransaction objTransaction = null;
			IDbCommand command = null;

			try
			{
				objTransaction = mclsAppSettings.Connection.BeginTransaction();

				command = mclsAppSettings.Connection.CreateCommand();
				command.Transaction = objTransaction;
				command.Connection = mclsAppSettings.Connection;

				this.PrepareDatabaseForUpdate(command);


				// MySql changes a column with MODIFY, while Access and the three MsSql types use
				// ALTER COLUMN. A DatabaseType matching none of these five cases runs no statement
				// here, and the empty transaction is still committed.
				switch (mclsAppSettings.DatabaseType)
				{
					// Each MODIFY restates the full definition, VARCHAR(40) NULL, for one column
					// at a time.
					case ZallaFen.DataHandler.SupportedDatabases.MySql:
						command.CommandText = "ALTER TABLE tblDocs MODIFY DeliveryAdress1 VARCHAR(40) NULL";
						this.ExecuteNonQuery(command, protocol);
						command.CommandText = "ALTER TABLE tblDocs MODIFY DeliveryAdress2 VARCHAR(40) NULL";
						this.ExecuteNonQuery(command, protocol);
						command.CommandText = "ALTER TABLE tblDocs MODIFY DeliveryCity VARCHAR(40) NULL";
						this.ExecuteNonQuery(command, protocol);
						command.CommandText = "ALTER TABLE tblDocs MODIFY DeliveryStreet VARCHAR(40) NULL";
						this.ExecuteNonQuery(command, protocol);
						break;
					// Access and all three MsSql versions share this branch because they accept
					// the same ALTER COLUMN statements.
					case ZallaFen.DataHandler.SupportedDatabases.Access:
					case ZallaFen.DataHandler.SupportedDatabases.MsSql2000:
					case ZallaFen.DataHandler.SupportedDatabases.MsSql2005:
					case ZallaFen.DataHandler.SupportedDatabases.MsSql2008:
						command.CommandText = "ALTER TABLE tblDocs ALTER COLUMN DeliveryAdress1 VARCHAR(40) NULL";
						this.ExecuteNonQuery(command, protocol);
						command.CommandText = "ALTER TABLE tblDocs ALTER COLUMN DeliveryAdress2 VARCHAR(40) NULL";
						this.ExecuteNonQuery(command, protocol);
						command.CommandText = "ALTER TABLE tblDocs ALTER COLUMN DeliveryCity VARCHAR(40) NULL";
						this.ExecuteNonQuery(command, protocol);
						command.CommandText = "ALTER TABLE tblDocs ALTER COLUMN DeliveryStreet VARCHAR(40) NULL";
						this.ExecuteNonQuery(command, protocol);
						break;
				}


				// Commit applies whichever of the two branches ran.
				objTransaction.Commit();

				this.ReleaseDatabaseFromUpdate(command);
			}
			catch (Exception exc)
			{
				if (objTransaction != null)
				{
					objTransaction.Rollback();
				}
				
				this.mclsAppSettings.ExHandler.HandleException(exc, enuExHandling.ShowDetails);
			}
			finally
			{
				if (command != null)
				{
					command.Cancel();
					command.Dispose();
					command = null;
				}

				if (objTransaction != null)
				{
					objTransaction.Dispose();
					objTransaction = null;
				}
			}
		}
		/// <summary>
		/// Creates an assembly header table and an assembly line table linked by AssemblyVersion.
		/// It also links document details to an assembly version, widens an article movement
		/// description and adds free text fields to articles and document details.
		/// </summary>
		private void UpdateDatabaseToVersion233(ProtocolHandler protocol)
		{
			IDbTransaction objTransaction = null;
			IDbCommand command = null;

			try
			{
				objTransaction = mclsAppSettings.Connection.BeginTransaction();

				command = mclsAppSettings.Connection.CreateCommand();
				command.Transaction = objTransaction;
				command.Connection = mclsAppSettings.Connection;

				this.PrepareDatabaseForUpdate(command);


				// AssemblyVersion is declared NOT NULL so the primary key added next can be placed
				// on it. The remaining columns are nullable text or numeric values that default to
				// 0.
				command.CommandText = "CREATE TABLE tblDocs_Details_AssembliesHeader (" +
																"AssemblyVersion INT NOT NULL," +
																"IdArticle VARCHAR(15)," +
                                                                "AdditionalMaterial MONEY DEFAULT 0," +
                                                                "AdditionalMaterialPc REAL DEFAULT 0," +
                                                                "OverheadExpensePc REAL DEFAULT 0," +
                                                                "Department1Text VARCHAR(20)," +
                                                                "Department1CostingPerHour MONEY DEFAULT 0," +
                                                                "Department1Hours REAL DEFAULT 0," +
                                                                "Department2Text VARCHAR(20)," +
                                                                "Department2CostingPerHour MONEY DEFAULT 0," +
                                                                "Department2Hours REAL DEFAULT 0," +
                                                                "Department3Text VARCHAR(20)," +
                                                                "Department3CostingPerHour MONEY DEFAULT 0," +
                                                                "Department3Hours REAL DEFAULT 0," +
                                                                "Department4Text VARCHAR(20)," +
                                                                "Department4CostingPerHour MONEY DEFAULT 0," +
                                                                "Department4Hours REAL DEFAULT 0," +
                                                                "ManufacturingExpensePc REAL DEFAULT 0," +
                                                                "ExtraExpense1Text VARCHAR(20)," +
                                                                "ExtraExpense1CostingPerHour MONEY DEFAULT 0," +
                                                                "ExtraExpense1Hours REAL DEFAULT 0," +
                                                                "ExtraExpense2Text VARCHAR(20)," +
                                                                "ExtraExpense2CostingPerHour MONEY DEFAULT 0," +
                                                                "ExtraExpense2Hours REAL DEFAULT 0," +
                                                                "ExtraExpense3Text VARCHAR(20)," +
                                                                "ExtraExpense3CostingPerHour MONEY DEFAULT 0," +
                                                                "ExtraExpense3Hours REAL DEFAULT 0," +
                                                                "ExtraExpense4Text VARCHAR(20)," +
                                                                "ExtraExpense4 REAL DEFAULT 0," +
                                                                "AdministrationPc REAL DEFAULT 0," +
                                                                "DistributionPc REAL DEFAULT 0," +
                                                                "ProfitPc REAL DEFAULT 0," +
                                                                "AdditionalExpense1Text VARCHAR(20)," +
                                                                "AdditionalExpense1 MONEY DEFAULT 0," +
                                                                "AdditionalExpense2Text VARCHAR(20)," +
                                                                "AdditionalExpense2 MONEY DEFAULT 0," +
                                                                "AdditionalExpense3Text VARCHAR(20)," +
                                                                "AdditionalExpense3 MONEY DEFAULT 0," +
                                                                "AdditionalExpense4Text VARCHAR(20)," +
                                                                "AdditionalExpense4Pc REAL DEFAULT 0," +
                                                                "CommissionPc REAL DEFAULT 0," +
                                                                "DiscountPc REAL DEFAULT 0," +
                                                                "AdditionalRebat REAL DEFAULT 0," +
                                                                "MerchandiseArticlesPc REAL DEFAULT 0," +
                                                                "MerchandiseArticle BIT DEFAULT 0)";
				this.ExecuteNonQuery(command, protocol);

				// The key is on AssemblyVersion alone, so the header table holds at most one row
				// per version number.
				command.CommandText = "ALTER TABLE tblDocs_Details_AssembliesHeader ADD CONSTRAINT PK_tblDocs_Details_AssembliesHeader " +
																"PRIMARY KEY (AssemblyVersion)";
				this.ExecuteNonQuery(command, protocol);


				// Line is NOT NULL with DEFAULT 1 because it is part of the composite key added
				// below.
				command.CommandText = "CREATE TABLE tblDocs_Details_Assemblies (" +
																"AssemblyVersion INT NOT NULL," +
																"IdArticle VARCHAR(15) NOT NULL," +
                                                                "Line INT NOT NULL DEFAULT 1," +
                                                                "Indent INT DEFAULT 1," +
																"PosType VARCHAR(1)," +
																"ArticleId VARCHAR(50) NULL," +
                                                                "Pieces INT DEFAULT 0," +
                                                                "Quantity REAL DEFAULT 0)";
				this.ExecuteNonQuery(command, protocol);

				command.CommandText = "ALTER TABLE tblDocs_Details_Assemblies ADD CONSTRAINT PK_tblDocs_Details_Assemblies " +
																"PRIMARY KEY (AssemblyVersion, IdArticle, Line)";
				this.ExecuteNonQuery(command, protocol);

				// Every assembly line must name an existing header version. Header rows therefore
				// have to be inserted before their lines, and a header cannot be removed while
				// lines still reference it.
				command.CommandText = "ALTER TABLE tblDocs_Details_Assemblies ADD CONSTRAINT FK_tblDocs_Details_Assemblies_tblDocs_Details_AssembliesHeader " +
																"FOREIGN KEY  ([AssemblyVersion]) " +
																"REFERENCES tblDocs_Details_AssembliesHeader ([AssemblyVersion])";
				this.ExecuteNonQuery(command, protocol);


                // tblDocs_Details.AssemblyVersion defaults to 0, and no foreign key ties it to the
                // header table.
                command.CommandText = "ALTER TABLE tblDocs_Details ADD AssemblyVersion INT DEFAULT 0";
				this.ExecuteNonQuery(command, protocol);
				
				// The switch only chooses the statement text for widening DescriptionLine1 to
				// VARCHAR(150). The single ExecuteNonQuery after the switch runs it.
				switch (mclsAppSettings.DatabaseType)
				{
					case ZallaFen.DataHandler.SupportedDatabases.MySql:
						command.CommandText = "ALTER TABLE tblArticles_Movements MODIFY DescriptionLine1 VARCHAR(150) NULL";
						break;
					case ZallaFen.DataHandler.SupportedDatabases.Access:
					case ZallaFen.DataHandler.SupportedDatabases.MsSql2000:
					case ZallaFen.DataHandler.SupportedDatabases.MsSql2005:
					case ZallaFen.DataHandler.SupportedDatabases.MsSql2008:
						command.CommandText = "ALTER TABLE tblArticles_Movements ALTER COLUMN DescriptionLine1 VARCHAR(150) NULL";
						break;
				}
				this.ExecuteNonQuery(command, protocol);


				// Five nullable free text columns are added to tblArticles, each as a separate
				// statement.
				command.CommandText = "ALTER TABLE tblArticles ADD FreeTextField1 VARCHAR(50) NULL";
				this.ExecuteNonQuery(command, protocol);
				command.CommandText = "ALTER TABLE tblArticles ADD FreeTextField2 VARCHAR(50) NULL";
				this.ExecuteNonQuery(command, protocol);
				command.CommandText = "ALTER TABLE tblArticles ADD FreeTextField3 VARCHAR(50) NULL";
				this.ExecuteNonQuery(command, protocol);
				command.CommandText = "ALTER TABLE tblArticles ADD FreeTextField4 VARCHAR(50) NULL";
				this.ExecuteNonQuery(command, protocol);
				command.CommandText = "ALTER TABLE tblArticles ADD FreeTextField5 VARCHAR(50) NULL";
				this.ExecuteNonQuery(command, protocol);


				// tblDocs_Details receives the same five free text columns as tblArticles, plus
				// PurchaseRebatMisc as a REAL that defaults to 0.
				command.CommandText = "ALTER TABLE tblDocs_Details ADD FreeTextField1 VARCHAR(50) NULL";
				this.ExecuteNonQuery(command, protocol);
				command.CommandText = "ALTER TABLE tblDocs_Details ADD FreeTextField2 VARCHAR(50) NULL";
				this.ExecuteNonQuery(command, protocol);
				command.CommandText = "ALTER TABLE tblDocs_Details ADD FreeTextField3 VARCHAR(50) NULL";
				this.ExecuteNonQuery(command, protocol);
				command.CommandText = "ALTER TABLE tblDocs_Details ADD FreeTextField4 VARCHAR(50) NULL";
				this.ExecuteNonQuery(command, protocol);
				command.CommandText = "ALTER TABLE tblDocs_Details ADD FreeTextField5 VARCHAR(50) NULL";
				this.ExecuteNonQuery(command, protocol);
                command.CommandText = "ALTER TABLE tblDocs_Details ADD PurchaseRebatMisc REAL DEFAULT 0";
				this.ExecuteNonQuery(command, protocol);


				// Commit applies both new tables, their keys and all column changes together.
				objTransaction.Commit();

				this.ReleaseDatabaseFromUpdate(command);
			}
			catch (Exception exc)
			{
				if (objTransaction != null)
				{
					objTransaction.Rollback();
				}
				
				this.mclsAppSettings.ExHandler.HandleException(exc, enuExHandling.ShowDetails);
			}
			finally
			{
				if (command != null)
				{
					command.Cancel();
					command.Dispose();
					command = null;
				}

				if (objTransaction != null)
				{
					objTransaction.Dispose();
					objTransaction = null;
				}
			}
		}
		/// <summary>
		/// Adds five free text columns to tblAdress and to tblDocs_Recipients, then drops
		/// tblDocs_Details_Sets.
		/// </summary>
		private void UpdateDatabaseToVersion234(ProtocolHandler protocol)
		{
			IDbTransaction objTransaction = null;
			IDbCommand command = null;

			try
			{
				objTransaction = mclsAppSettings.Connection.BeginTransaction();

				command = mclsAppSettings.Connection.CreateCommand();
				command.Transaction = objTransaction;
				command.Connection = mclsAppSettings.Connection;

				this.PrepareDatabaseForUpdate(command);

				// The columns use the same VARCHAR(50) NULL shape that UpdateDatabaseToVersion233
				// gave articles and document details.
				command.CommandText = "ALTER TABLE tblAdress ADD FreeTextField1 VARCHAR(50) NULL";
				this.ExecuteNonQuery(command, protocol);
				command.CommandText = "ALTER TABLE tblAdress ADD FreeTextField2 VARCHAR(50) NULL";
				this.ExecuteNonQuery(command, protocol);
				command.CommandText = "ALTER TABLE tblAdress ADD FreeTextField3 VARCHAR(50) NULL";
				this.ExecuteNonQuery(command, protocol);
				command.CommandText = "ALTER TABLE tblAdress ADD FreeTextField4 VARCHAR(50) NULL";
				this.ExecuteNonQuery(command, protocol);
				command.CommandText = "ALTER TABLE tblAdress ADD FreeTextField5 VARCHAR(50) NULL";
				this.ExecuteNonQuery(command, protocol);


				// tblDocs_Recipients receives the identical set of five columns.
				command.CommandText = "ALTER TABLE tblDocs_Recipients ADD FreeTextField1 VARCHAR(50) NULL";
				this.ExecuteNonQuery(command, protocol);
				command.CommandText = "ALTER TABLE tblDocs_Recipients ADD FreeTextField2 VARCHAR(50) NULL";
				this.ExecuteNonQuery(command, protocol);
				command.CommandText = "ALTER TABLE tblDocs_Recipients ADD FreeTextField3 VARCHAR(50) NULL";
				this.ExecuteNonQuery(command, protocol);
				command.CommandText = "ALTER TABLE tblDocs_Recipients ADD FreeTextField4 VARCHAR(50) NULL";
				this.ExecuteNonQuery(command, protocol);
				command.CommandText = "ALTER TABLE tblDocs_Recipients ADD FreeTextField5 VARCHAR(50) NULL";
				this.ExecuteNonQuery(command, protocol);


				// Dropping tblDocs_Details_Sets removes its rows and the columns
				// UpdateDatabaseToVersion231 added to it. The drop runs last, so a failure in any
				// earlier statement leaves the table untouched after rollback.
				command.CommandText = "DROP TABLE tblDocs_Details_Sets";
				this.ExecuteNonQuery(command, protocol);


				// Once this commit succeeds, the dropped table and its data are gone.
				objTransaction.Commit();

				this.ReleaseDatabaseFromUpdate(command);
			}
			catch (Exception exc)
			{
				if (objTransaction != null)
				{
					objTransaction.Rollback();
				}
				
				this.mclsAppSettings.ExHandler.HandleException(exc, enuExHandling.ShowDetails);
			}
			finally
			{
				// Cleanup matches every other step: the command is cancelled and disposed, then
				// the transaction is disposed.
				if (command != null)
				{
					command.Cancel();
					command.Dispose();
					command = null;
				}

				if (objTransaction != null)
				{
					objTransaction.Dispose();
					objTransaction = null;
				}
			}
		}
		#endregion
	}
}
