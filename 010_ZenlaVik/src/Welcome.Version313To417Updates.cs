/*
 * Applies one database schema or data migration per target version: each method adds columns or
 * tables, or rewrites existing rows. Every method follows the same pattern. It opens a transaction
 * on the shared mclsAppSettings.Connection and binds a single command to it. It then calls
 * PrepareDatabaseForUpdate, runs its statements through ExecuteNonQuery with the protocol handler,
 * commits, and calls ReleaseDatabaseFromUpdate. Where SQL syntax differs, a switch on
 * mclsAppSettings.DatabaseType picks the dialect text. Later steps assume earlier ones ran; for
 * example, version 416 alters the tblCashBox table that version 415 creates.
 */
using System;
using System.Windows.Forms;

using ZallaFen;
using static ZallaFen.DataHandler;
using static ZallaFen.ExHandler;

namespace ZenlaVik
{
	public partial class Welcome
	{
		/// <summary>
		/// Adds an object-type id and five free-text columns to tblObjects, and four linking
		/// columns to tblInstruments_Movements, all in one transaction. One command object is
		/// reused: its CommandText is overwritten before each ExecuteNonQuery call, so the
		/// statements run strictly in the order listed.
		/// </summary>
		private void UpdateDatabaseToVersion313(ProtocolHandler protocol)
		{		
			// Both start as null so the catch and finally blocks can tell how far setup got. If
			// BeginTransaction throws, neither variable is assigned, and nothing is rolled back or
			// disposed.
			System.Data.IDbTransaction clsTransaction = null;
			System.Data.IDbCommand clsCommand = null;

			try
			{
				// BeginTransaction needs mclsAppSettings.Connection to be open already. Every
				// statement below, including those issued through PrepareDatabaseForUpdate with
				// this command, belongs to this one transaction until Commit.
				clsTransaction = mclsAppSettings.Connection.BeginTransaction();
				clsCommand = mclsAppSettings.Connection.CreateCommand();
				// ADO.NET providers such as SqlClient reject a command run on a connection with a
				// pending local transaction unless the command is enlisted in that transaction, so
				// this assignment must precede any execution.
				clsCommand.Transaction = clsTransaction;
				clsCommand.Connection = mclsAppSettings.Connection;

				// PrepareDatabaseForUpdate receives the command already bound to the transaction,
				// so anything it runs through this command is part of the same unit of work.
				PrepareDatabaseForUpdate(clsCommand);
				
				// IdObjectType gets DEFAULT 0, while the five FreeTextField columns have no
				// default, so existing objects hold NULL in the text fields.
				clsCommand.CommandText = "ALTER TABLE tblObjects ADD IdObjectType INT DEFAULT 0";
				ExecuteNonQuery(clsCommand, protocol);

				clsCommand.CommandText = "ALTER TABLE tblObjects ADD FreeTextField1 VARCHAR(50)";
				ExecuteNonQuery(clsCommand, protocol);

				clsCommand.CommandText = "ALTER TABLE tblObjects ADD FreeTextField2 VARCHAR(50)";
				ExecuteNonQuery(clsCommand, protocol);

				clsCommand.CommandText = "ALTER TABLE tblObjects ADD FreeTextField3 VARCHAR(50)";
				ExecuteNonQuery(clsCommand, protocol);

				clsCommand.CommandText = "ALTER TABLE tblObjects ADD FreeTextField4 VARCHAR(50)";
				ExecuteNonQuery(clsCommand, protocol);

				clsCommand.CommandText = "ALTER TABLE tblObjects ADD FreeTextField5 VARCHAR(50)";
				ExecuteNonQuery(clsCommand, protocol);

				clsCommand.CommandText = "ALTER TABLE tblInstruments_Movements ADD IdCompany INT DEFAULT 0";
				ExecuteNonQuery(clsCommand, protocol);

				clsCommand.CommandText = "ALTER TABLE tblInstruments_Movements ADD IdDocType INT DEFAULT 0";
				ExecuteNonQuery(clsCommand, protocol);

				clsCommand.CommandText = "ALTER TABLE tblInstruments_Movements ADD IdDoc INT DEFAULT 0";
				ExecuteNonQuery(clsCommand, protocol);

				// IsObject is the only BIT column here; the three integer columns above it default
				// to 0 as well.
				clsCommand.CommandText = "ALTER TABLE tblInstruments_Movements ADD IsObject BIT DEFAULT 0";
				ExecuteNonQuery(clsCommand, protocol);

				// Adding a nullable column with a DEFAULT leaves existing rows NULL on some
				// engines (SQL Server fills in the default only with WITH VALUES). This UPDATE
				// sets every existing row to 0 explicitly. It must come after the ALTER that
				// creates the column.
				clsCommand.CommandText = "UPDATE tblInstruments_Movements SET IsObject = 0";
				ExecuteNonQuery(clsCommand, protocol);

				switch (mclsAppSettings.DatabaseType)
				{
					case SupportedDatabases.Access:
						break;

					case SupportedDatabases.Odbc:
						break;

					case SupportedDatabases.MySql:
						break;

					case SupportedDatabases.Sqlite:
						break;

					case SupportedDatabases.Oledb:
						break;

					case SupportedDatabases.SQLServerDotNet:
						break;
				}


				// Commit comes before ReleaseDatabaseFromUpdate, so the release call is reached
				// only when every statement above has succeeded.
				clsTransaction.Commit();

				ReleaseDatabaseFromUpdate(clsCommand);
			}
			catch (Exception fehler)
			{
				// The null check covers an exception thrown by BeginTransaction itself. If
				// Rollback throws, HandleException is skipped, and that second exception leaves
				// the method after the finally block runs.
				if (clsTransaction != null)
				{
					clsTransaction.Rollback();
				}
				// The failure is reported in Inform mode; this catch block does not rethrow it.
				mclsAppSettings.ExHandler.HandleException(fehler, enuExHandling.Inform);
			}
			finally
			{
				if (clsCommand != null)
				{
					// The command is released before the transaction, the reverse of the order in
					// which they were created. Cancel is called on both the success and the
					// failure path.
					clsCommand.Cancel();
					clsCommand.Dispose();
					clsCommand = null;
				}

				if (clsTransaction != null)
				{
					clsTransaction.Dispose();
					clsTransaction = null;
				}
			}
		}

		/// <summary>
		/// Prefixes the Details text of every tblConstants row whose Grouping is TEXTBLOCK with
		/// 'Lettering='. For example, a Details value of 'Arial 10' becomes 'Lettering=Arial 10'.
		/// Running this step a second time would prepend the prefix again, giving
		/// 'Lettering=Lettering=Arial 10'.
		/// </summary>
		private void UpdateDatabaseToVersion314(ProtocolHandler protocol)
		{		
			System.Data.IDbTransaction clsTransaction = null;
			System.Data.IDbCommand clsCommand = null;

			try
			{
				clsTransaction = mclsAppSettings.Connection.BeginTransaction();
				clsCommand = mclsAppSettings.Connection.CreateCommand();
				clsCommand.Transaction = clsTransaction;
				clsCommand.Connection = mclsAppSettings.Connection;

				PrepareDatabaseForUpdate(clsCommand);


				// String concatenation syntax differs per engine: '+' for Access and Odbc, '+'
				// with CONVERT for Oledb and SQLServerDotNet, and CONCAT for MySql. A database
				// type without a case here, such as Sqlite, runs no statement but still reaches
				// Commit.
				switch (mclsAppSettings.DatabaseType)
				{
					case SupportedDatabases.Access:
					case SupportedDatabases.Odbc:

						clsCommand.CommandText = "UPDATE tblConstants SET Details = 'Lettering=' + Details WHERE Grouping='TEXTBLOCK'";
						ExecuteNonQuery(clsCommand, protocol);

						break;

					case SupportedDatabases.Oledb:
					case SupportedDatabases.SQLServerDotNet:

						clsCommand.CommandText = "UPDATE tblConstants SET Details = 'Lettering=' + CONVERT(varchar, Details) WHERE Grouping='TEXTBLOCK'";
						ExecuteNonQuery(clsCommand, protocol);

						break;

					case SupportedDatabases.MySql:

						// In MySQL, '+' is numeric addition, so joining the prefix to the text
						// needs CONCAT.
						clsCommand.CommandText = "UPDATE tblConstants SET Details = CONCAT('Lettering=', Details) WHERE Grouping='TEXTBLOCK'";
						ExecuteNonQuery(clsCommand, protocol);

						break;
				}		
		
				clsTransaction.Commit();

				ReleaseDatabaseFromUpdate(clsCommand);
			}
			catch (Exception fehler)
			{
				if (clsTransaction != null)
				{
					clsTransaction.Rollback();
				}
				mclsAppSettings.ExHandler.HandleException(fehler, enuExHandling.Inform);
			}
			finally
			{
				if (clsCommand != null)
				{
					clsCommand.Cancel();
					clsCommand.Dispose();
					clsCommand = null;
				}

				if (clsTransaction != null)
				{
					clsTransaction.Dispose();
					clsTransaction = null;
				}
			}
		}

		/// <summary>
		/// Adds four alternate sales-price REAL columns to tblArticles, and an integer
		/// UseAlternateSalesPrice column defaulting to 0 to tblAdress.
		/// </summary>
		private void UpdateDatabaseToVersion315(ProtocolHandler protocol)
		{		
			System.Data.IDbTransaction clsTransaction = null;
			System.Data.IDbCommand clsCommand = null;

			try
			{
				clsTransaction = mclsAppSettings.Connection.BeginTransaction();
				clsCommand = mclsAppSettings.Connection.CreateCommand();
				clsCommand.Transaction = clsTransaction;
				clsCommand.Connection = mclsAppSettings.Connection;

				PrepareDatabaseForUpdate(clsCommand);

				// The price columns are added without a default, so every existing article holds
				// NULL in all four of them.
				clsCommand.CommandText = "ALTER TABLE tblArticles ADD SalesPriceAlternate1 REAL";
				ExecuteNonQuery(clsCommand, protocol);

				clsCommand.CommandText = "ALTER TABLE tblArticles ADD SalesPriceAlternate2 REAL";
				ExecuteNonQuery(clsCommand, protocol);

				clsCommand.CommandText = "ALTER TABLE tblArticles ADD SalesPriceAlternate3 REAL";
				ExecuteNonQuery(clsCommand, protocol);

				clsCommand.CommandText = "ALTER TABLE tblArticles ADD SalesPriceAlternate4 REAL";
				ExecuteNonQuery(clsCommand, protocol);

				
				clsCommand.CommandText = "ALTER TABLE tblAdress ADD UseAlternateSalesPrice INT DEFAULT 0";
				ExecuteNonQuery(clsCommand, protocol);
				
				
				

				clsTransaction.Commit();

				ReleaseDatabaseFromUpdate(clsCommand);
			}
			catch (Exception fehler)
			{
				if (clsTransaction != null)
				{
					clsTransaction.Rollback();
				}
				mclsAppSettings.ExHandler.HandleException(fehler, enuExHandling.Inform);
			}
			finally
			{
				if (clsCommand != null)
				{
					clsCommand.Cancel();
					clsCommand.Dispose();
					clsCommand = null;
				}

				if (clsTransaction != null)
				{
					clsTransaction.Dispose();
					clsTransaction = null;
				}
			}
		}

		/// <summary>
		/// Widens IdOutlook to VARCHAR(250) in tblAdress and tblAppointments where it is shorter,
		/// then adds an IdOutlook column of that size to tblAdress_Contacts. It reads the current
		/// schema first, so each widening step is skipped on a database whose column is already
		/// long enough.
		/// </summary>
		private void UpdateDatabaseToVersion316(ProtocolHandler protocol)
		{		
			System.Data.IDbTransaction clsTransaction = null;
			System.Data.IDbCommand clsCommand = null;

			// A single TableHandlerDb instance serves both tables; DataSchema is read right after
			// each Init call.
			TableHandlerDb clsTable;

			try
			{
				clsTransaction = mclsAppSettings.Connection.BeginTransaction();
				clsCommand = mclsAppSettings.Connection.CreateCommand();
				clsCommand.Transaction = clsTransaction;
				clsCommand.Connection = mclsAppSettings.Connection;

				PrepareDatabaseForUpdate(clsCommand);



				// The handler is given the open transaction as well as the connection, so its
				// schema lookup runs alongside the pending changes.
				clsTable = new TableHandlerDb(mclsAppSettings.Connection, clsTransaction);
				
				clsTable.Init("tblAdress");

				// Example: an IdOutlook column with MaxLength 50 gives 50 < 250, so it is widened.
				// A MaxLength of 250 or more skips the ALTER entirely.
				if (clsTable.DataSchema.Columns["IdOutlook"].MaxLength < 250 )
				{
					// Access, Odbc, SQLServerDotNet and Oledb share the ALTER COLUMN syntax, while
					// MySql needs MODIFY. Any other database type leaves the column unchanged.
					switch (mclsAppSettings.DatabaseType)
					{
						case SupportedDatabases.Access:
						case SupportedDatabases.Odbc:
						case SupportedDatabases.SQLServerDotNet:
						case SupportedDatabases.Oledb:

							clsCommand.CommandText = "ALTER TABLE tblAdress ALTER COLUMN IdOutlook VARCHAR(250)";

							// Calls the ExecuteNonQuery overload that takes an extra numeric
							// argument, here 900; the shorter calls in this file leave it out.
							ExecuteNonQuery(clsCommand, 900, protocol);

							break;
				
						case SupportedDatabases.MySql:

							clsCommand.CommandText = "ALTER TABLE tblAdress MODIFY IdOutlook VARCHAR(250)";

							ExecuteNonQuery(clsCommand, 900, protocol);

							break;
					}
				}




				
				// The same length check and dialect choice are repeated for tblAppointments. Init
				// switches the handler to that table before DataSchema is consulted again.
				clsTable.Init("tblAppointments");

				if (clsTable.DataSchema.Columns["IdOutlook"].MaxLength < 250 )
				{
					switch (mclsAppSettings.DatabaseType)
					{
						case SupportedDatabases.Access:
						case SupportedDatabases.Odbc:
						case SupportedDatabases.SQLServerDotNet:
						case SupportedDatabases.Oledb:

							clsCommand.CommandText = "ALTER TABLE tblAppointments ALTER COLUMN IdOutlook VARCHAR(250)";

							ExecuteNonQuery(clsCommand, 900, protocol);

							break;
				
						case SupportedDatabases.MySql:

							clsCommand.CommandText = "ALTER TABLE tblAppointments MODIFY IdOutlook VARCHAR(250)";

							ExecuteNonQuery(clsCommand, 900, protocol);

							break;
					}
				}




				
				// This ADD has no schema check. An error here sends control to the catch block,
				// which rolls back the transaction that holds the widening steps above.
				clsCommand.CommandText = "ALTER TABLE tblAdress_Contacts ADD IdOutlook VARCHAR(250)";

				ExecuteNonQuery(clsCommand, protocol);




				clsTransaction.Commit();

				ReleaseDatabaseFromUpdate(clsCommand);
			}
			catch (Exception fehler)
			{
				if (clsTransaction != null)
				{
					clsTransaction.Rollback();
				}
				mclsAppSettings.ExHandler.HandleException(fehler, enuExHandling.Inform);
			}
			finally
			{
				if (clsCommand != null)
				{
					clsCommand.Cancel();
					clsCommand.Dispose();
					clsCommand = null;
				}

				if (clsTransaction != null)
				{
					clsTransaction.Dispose();
					clsTransaction = null;
				}
			}
		}

		/// <summary>
		/// Adds an IsCashAccount BIT flag, defaulting to 0, to tblAccounts.
		/// </summary>
		private void UpdateDatabaseToVersion317(ProtocolHandler protocol)
		{		
			System.Data.IDbTransaction clsTransaction = null;
			System.Data.IDbCommand clsCommand = null;

			try
			{
				clsTransaction = mclsAppSettings.Connection.BeginTransaction();
				clsCommand = mclsAppSettings.Connection.CreateCommand();
				clsCommand.Transaction = clsTransaction;
				clsCommand.Connection = mclsAppSettings.Connection;

				PrepareDatabaseForUpdate(clsCommand);




				clsCommand.CommandText = "ALTER TABLE tblAccounts ADD IsCashAccount BIT DEFAULT 0";

				ExecuteNonQuery(clsCommand, protocol);




				clsTransaction.Commit();

				ReleaseDatabaseFromUpdate(clsCommand);
			}
			catch (Exception fehler)
			{
				if (clsTransaction != null)
				{
					clsTransaction.Rollback();
				}
				mclsAppSettings.ExHandler.HandleException(fehler, enuExHandling.Inform);
			}
			finally
			{
				if (clsCommand != null)
				{
					clsCommand.Cancel();
					clsCommand.Dispose();
					clsCommand = null;
				}

				if (clsTransaction != null)
				{
					clsTransaction.Dispose();
					clsTransaction = null;
				}
			}
		}

		/// <summary>
		/// Creates tblVouchersCashBook with an auto-numbered IdAuto primary key, a company id
		/// defaulting to 0, a nullable date, and two REAL values.
		/// </summary>
		private void UpdateDatabaseToVersion318(ProtocolHandler protocol)
		{		
			System.Data.IDbTransaction clsTransaction = null;
			System.Data.IDbCommand clsCommand = null;

			try
			{
				clsTransaction = mclsAppSettings.Connection.BeginTransaction();
				clsCommand = mclsAppSettings.Connection.CreateCommand();
				clsCommand.Transaction = clsTransaction;
				clsCommand.Connection = mclsAppSettings.Connection;

				PrepareDatabaseForUpdate(clsCommand);


				// IDENTITY generates keys on Access, Odbc, SQLServerDotNet and Oledb, and
				// AUTO_INCREMENT does so on MySql. ENGINE=InnoDB gives the MySQL table a
				// transactional storage engine. MySQL commits implicitly on CREATE TABLE and ALTER
				// TABLE, so on that engine the Rollback in the catch block cannot undo such
				// statements once they have run.
				switch (mclsAppSettings.DatabaseType)
				{
					case SupportedDatabases.Access:
					case SupportedDatabases.Odbc:
					case SupportedDatabases.SQLServerDotNet:
					case SupportedDatabases.Oledb:

						clsCommand.CommandText = "CREATE TABLE tblVouchersCashBook (IdAuto INT IDENTITY PRIMARY KEY," + 
							                                                     "IdCompany INT DEFAULT 0, " +
							                                                     "DateOfCashBook DATETIME NULL, " + 
							                                                     "ValueSystem REAL, " + 
							                                                     "ValueManual REAL)";

						ExecuteNonQuery(clsCommand, protocol);

						break;
				
					case SupportedDatabases.MySql:

						clsCommand.CommandText = "CREATE TABLE tblVouchersCashBook (IdAuto INT AUTO_INCREMENT PRIMARY KEY," + 
														                             "IdCompany INT DEFAULT 0, "  +
														                             "DateOfCashBook DATETIME NULL, " + 
														                             "ValueSystem REAL, " + 
														                             "ValueManual REAL) ENGINE=InnoDB";

						ExecuteNonQuery(clsCommand, protocol);

						break;
				}	


						

				clsTransaction.Commit();

				ReleaseDatabaseFromUpdate(clsCommand);
			}
			catch (Exception fehler)
			{
				if (clsTransaction != null)
				{
					clsTransaction.Rollback();
				}
				mclsAppSettings.ExHandler.HandleException(fehler, enuExHandling.Inform);
			}
			finally
			{
				if (clsCommand != null)
				{
					clsCommand.Cancel();
					clsCommand.Dispose();
					clsCommand = null;
				}

				if (clsTransaction != null)
				{
					clsTransaction.Dispose();
					clsTransaction = null;
				}
			}
		}

		/// <summary>
		/// Adds an integer IdCashBook column, defaulting to 0, to tblVouchers.
		/// </summary>
		private void UpdateDatabaseToVersion319(ProtocolHandler protocol)
		{		
			System.Data.IDbTransaction clsTransaction = null;
			System.Data.IDbCommand clsCommand = null;

			try
			{
				clsTransaction = mclsAppSettings.Connection.BeginTransaction();
				clsCommand = mclsAppSettings.Connection.CreateCommand();
				clsCommand.Transaction = clsTransaction;
				clsCommand.Connection = mclsAppSettings.Connection;

				PrepareDatabaseForUpdate(clsCommand);




				clsCommand.CommandText = "ALTER TABLE tblVouchers ADD IdCashBook INT DEFAULT 0";

				ExecuteNonQuery(clsCommand, protocol);




				clsTransaction.Commit();

				ReleaseDatabaseFromUpdate(clsCommand);
			}
			catch (Exception fehler)
			{
				if (clsTransaction != null)
				{
					clsTransaction.Rollback();
				}
				mclsAppSettings.ExHandler.HandleException(fehler, enuExHandling.Inform);
			}
			finally
			{
				if (clsCommand != null)
				{
					clsCommand.Cancel();
					clsCommand.Dispose();
					clsCommand = null;
				}

				if (clsTransaction != null)
				{
					clsTransaction.Dispose();
					clsTransaction = null;
				}
			}
		}

		/// <summary>
		/// Adds a DocsUseArticleDetails BIT flag, defaulting to 0, to tblDocs.
		/// </summary>
		private void UpdateDatabaseToVersion3110(ProtocolHandler protocol)
		{		
			System.Data.IDbTransaction clsTransaction = null;
			System.Data.IDbCommand clsCommand = null;

			try
			{
				clsTransaction = mclsAppSettings.Connection.BeginTransaction();
				clsCommand = mclsAppSettings.Connection.CreateCommand();
				clsCommand.Transaction = clsTransaction;
				clsCommand.Connection = mclsAppSettings.Connection;

				PrepareDatabaseForUpdate(clsCommand);




				clsCommand.CommandText = "ALTER TABLE tblDocs ADD DocsUseArticleDetails BIT DEFAULT 0";

				ExecuteNonQuery(clsCommand, protocol);




				clsTransaction.Commit();

				ReleaseDatabaseFromUpdate(clsCommand);
			}
			catch (Exception fehler)
			{
				if (clsTransaction != null)
				{
					clsTransaction.Rollback();
				}
				mclsAppSettings.ExHandler.HandleException(fehler, enuExHandling.Inform);
			}
			finally
			{
				if (clsCommand != null)
				{
					clsCommand.Cancel();
					clsCommand.Dispose();
					clsCommand = null;
				}

				if (clsTransaction != null)
				{
					clsTransaction.Dispose();
					clsTransaction = null;
				}
			}
		}

		/// <summary>
		/// Adds IdArticleProduction, a nullable VARCHAR(15), and QuantityProduction, a REAL
		/// defaulting to 0, to tblDocs. Both run in the order shown within one transaction.
		/// </summary>
		private void UpdateDatabaseToVersion322(ProtocolHandler protocol)
		{		
			System.Data.IDbTransaction clsTransaction = null;
			System.Data.IDbCommand clsCommand = null;

			try
			{
				clsTransaction = mclsAppSettings.Connection.BeginTransaction();
				clsCommand = mclsAppSettings.Connection.CreateCommand();
				clsCommand.Transaction = clsTransaction;
				clsCommand.Connection = mclsAppSettings.Connection;

				PrepareDatabaseForUpdate(clsCommand);




				clsCommand.CommandText = "ALTER TABLE tblDocs ADD IdArticleProduction VARCHAR(15) NULL";

				ExecuteNonQuery(clsCommand, protocol);

				clsCommand.CommandText = "ALTER TABLE tblDocs ADD QuantityProduction REAL DEFAULT 0";

				ExecuteNonQuery(clsCommand, protocol);

			
			




				clsTransaction.Commit();

				ReleaseDatabaseFromUpdate(clsCommand);
			}
			catch (Exception fehler)
			{
				if (clsTransaction != null)
				{
					clsTransaction.Rollback();
				}
				mclsAppSettings.ExHandler.HandleException(fehler, enuExHandling.Inform);
			}
			finally
			{
				if (clsCommand != null)
				{
					clsCommand.Cancel();
					clsCommand.Dispose();
					clsCommand = null;
				}

				if (clsTransaction != null)
				{
					clsTransaction.Dispose();
					clsTransaction = null;
				}
			}
		}

		/// <summary>
		/// Adds a ShowToday BIT flag, defaulting to 0, to tblEmployees.
		/// </summary>
		private void UpdateDatabaseToVersion323(ProtocolHandler protocol)
		{		
			System.Data.IDbTransaction clsTransaction = null;
			System.Data.IDbCommand clsCommand = null;

			try
			{
				clsTransaction = mclsAppSettings.Connection.BeginTransaction();
				clsCommand = mclsAppSettings.Connection.CreateCommand();
				clsCommand.Transaction = clsTransaction;
				clsCommand.Connection = mclsAppSettings.Connection;

				PrepareDatabaseForUpdate(clsCommand);




				clsCommand.CommandText = "ALTER TABLE tblEmployees ADD ShowToday BIT DEFAULT 0";

				ExecuteNonQuery(clsCommand, protocol);




				clsTransaction.Commit();

				ReleaseDatabaseFromUpdate(clsCommand);
			}
			catch (Exception fehler)
			{
				if (clsTransaction != null)
				{
					clsTransaction.Rollback();
				}
				mclsAppSettings.ExHandler.HandleException(fehler, enuExHandling.Inform);
			}
			finally
			{
				if (clsCommand != null)
				{
					clsCommand.Cancel();
					clsCommand.Dispose();
					clsCommand = null;
				}

				if (clsTransaction != null)
				{
					clsTransaction.Dispose();
					clsTransaction = null;
				}
			}
		}


		/// <summary>
		/// Creates tblVouchersCB_Protocoll with a key, company, document type, document id and
		/// booking date, then extends it with six more columns through ALTER TABLE. Finally it adds
		/// IsForCashBox to tblArticles_Groups and EAN2 to tblArticles.
		/// </summary>
		private void UpdateDatabaseToVersion324(ProtocolHandler protocol)
		{		
			System.Data.IDbTransaction clsTransaction = null;
			System.Data.IDbCommand clsCommand = null;

			try
			{
				clsTransaction = mclsAppSettings.Connection.BeginTransaction();
				clsCommand = mclsAppSettings.Connection.CreateCommand();
				clsCommand.Transaction = clsTransaction;
				clsCommand.Connection = mclsAppSettings.Connection;

				PrepareDatabaseForUpdate(clsCommand);



				switch (mclsAppSettings.DatabaseType)
				{
					case SupportedDatabases.Access:
					case SupportedDatabases.Odbc:
					case SupportedDatabases.SQLServerDotNet:
					case SupportedDatabases.Oledb:

						clsCommand.CommandText = "CREATE TABLE tblVouchersCB_Protocoll (IdAuto INT IDENTITY PRIMARY KEY," + 
                                                                                 "IdCompany INT DEFAULT 0, " +
                                                                                 "IdDocType INT DEFAULT 0, " +
                                                                                 "IdDoc INT DEFAULT 0, " + 
                                                                                 "DateOfBooking DATETIME NULL)";

						ExecuteNonQuery(clsCommand, protocol);

						break;
				
					case SupportedDatabases.MySql:

						clsCommand.CommandText = "CREATE TABLE tblVouchersCB_Protocoll (IdAuto INT AUTO_INCREMENT PRIMARY KEY," + 
                                                                                     "IdCompany INT DEFAULT 0, "  +
                                                                                     "IdDocType INT DEFAULT 0, " +
						                                                             "IdDoc INT DEFAULT 0, " + 
                                                                                     "DateOfBooking DATETIME NULL) ENGINE=InnoDB";

						ExecuteNonQuery(clsCommand, protocol);

						break;
				}	



				// These ALTER statements target the table created just above in the same
				// transaction, so they depend on the switch having created it. A database type
				// outside the switch reaches this line with no table, and the resulting error goes
				// to the catch block.
				clsCommand.CommandText = "ALTER TABLE tblVouchersCB_Protocoll ADD TypeOfBooking VARCHAR(50) NULL";

				ExecuteNonQuery(clsCommand, protocol);





				clsCommand.CommandText = "ALTER TABLE tblVouchersCB_Protocoll ADD IdClerk VARCHAR(15) NULL";

				ExecuteNonQuery(clsCommand, protocol);




				clsCommand.CommandText = "ALTER TABLE tblVouchersCB_Protocoll ADD DocDate DATETIME NULL";

				ExecuteNonQuery(clsCommand, protocol);




				clsCommand.CommandText = "ALTER TABLE tblVouchersCB_Protocoll ADD GrossAmount REAL DEFAULT 0";

				ExecuteNonQuery(clsCommand, protocol);




				clsCommand.CommandText = "ALTER TABLE tblVouchersCB_Protocoll ADD NetAmount REAL DEFAULT 0";

				ExecuteNonQuery(clsCommand, protocol);




				clsCommand.CommandText = "ALTER TABLE tblVouchersCB_Protocoll ADD Description VARCHAR(255) NULL";

				ExecuteNonQuery(clsCommand, protocol);




				clsCommand.CommandText = "ALTER TABLE tblArticles_Groups ADD IsForCashBox BIT DEFAULT 0";

				ExecuteNonQuery(clsCommand, protocol);




				// EAN2 allows 13 characters and NULL; existing articles receive NULL. This is the
				// only statement in the method passed 4500 as the extra ExecuteNonQuery argument.
				clsCommand.CommandText = "ALTER TABLE tblArticles ADD EAN2 VARCHAR(13) NULL";

				ExecuteNonQuery(clsCommand, 4500, protocol);




				clsTransaction.Commit();

				ReleaseDatabaseFromUpdate(clsCommand);
			}
			catch (Exception fehler)
			{
				if (clsTransaction != null)
				{
					clsTransaction.Rollback();
				}
				mclsAppSettings.ExHandler.HandleException(fehler, enuExHandling.Inform);
			}
			finally
			{
				if (clsCommand != null)
				{
					clsCommand.Cancel();
					clsCommand.Dispose();
					clsCommand = null;
				}

				if (clsTransaction != null)
				{
					clsTransaction.Dispose();
					clsTransaction = null;
				}
			}
		}

		/// <summary>
		/// Adds TypeOfBooking and IdClerk to tblVouchers, and sets booking type 3 on every voucher
		/// that exists when the step runs.
		/// </summary>
		private void UpdateDatabaseToVersion325(ProtocolHandler protocol)
		{		
			System.Data.IDbTransaction clsTransaction = null;
			System.Data.IDbCommand clsCommand = null;

			try
			{
				clsTransaction = mclsAppSettings.Connection.BeginTransaction();
				clsCommand = mclsAppSettings.Connection.CreateCommand();
				clsCommand.Transaction = clsTransaction;
				clsCommand.Connection = mclsAppSettings.Connection;

				PrepareDatabaseForUpdate(clsCommand);



				clsCommand.CommandText = "ALTER TABLE tblVouchers ADD TypeOfBooking INT DEFAULT 0";

				ExecuteNonQuery(clsCommand, protocol);



				// The UPDATE has no WHERE clause, so every row present at this point is set to 3.
				// Rows inserted later without a value get the column default of 0. It must follow
				// the ALTER that adds the column.
				clsCommand.CommandText = "UPDATE tblVouchers SET TypeOfBooking=3";
				
				ExecuteNonQuery(clsCommand, 4500, protocol);




				clsCommand.CommandText = "ALTER TABLE tblVouchers ADD IdClerk VARCHAR(15) NULL";

				ExecuteNonQuery(clsCommand, protocol);




				clsTransaction.Commit();

				ReleaseDatabaseFromUpdate(clsCommand);
			}
			catch (Exception fehler)
			{
				if (clsTransaction != null)
				{
					clsTransaction.Rollback();
				}
				mclsAppSettings.ExHandler.HandleException(fehler, enuExHandling.Inform);
			}
			finally
			{
				if (clsCommand != null)
				{
					clsCommand.Cancel();
					clsCommand.Dispose();
					clsCommand = null;
				}

				if (clsTransaction != null)
				{
					clsTransaction.Dispose();
					clsTransaction = null;
				}
			}
		}

		/// <summary>
		/// Adds a PositionAllowPageBreak flag to tblDocs and then turns it on for all existing
		/// documents.
		/// </summary>
		private void UpdateDatabaseToVersion413(ProtocolHandler protocol)
		{		
			System.Data.IDbTransaction clsTransaction = null;
			System.Data.IDbCommand clsCommand = null;

			try
			{
				clsTransaction = mclsAppSettings.Connection.BeginTransaction();
				clsCommand = mclsAppSettings.Connection.CreateCommand();
				clsCommand.Transaction = clsTransaction;
				clsCommand.Connection = mclsAppSettings.Connection;

				PrepareDatabaseForUpdate(clsCommand);


                
				clsCommand.CommandText = "ALTER TABLE tblDocs ADD PositionAllowPageBreak BIT DEFAULT 0";

				ExecuteNonQuery(clsCommand, 4500, protocol);

                // CSqlBool(true, DatabaseType) supplies the SQL text for true for the active
                // database type, and that text is spliced into the statement. Existing rows become
                // true, while rows inserted later without a value fall back to the column default
                // of 0.
                clsCommand.CommandText = "UPDATE tblDocs SET PositionAllowPageBreak = " + CSqlBool(true, mclsAppSettings.DatabaseType);

                ExecuteNonQuery(clsCommand, 4500, protocol);

                

				clsTransaction.Commit();

				ReleaseDatabaseFromUpdate(clsCommand);
			}
			catch (Exception fehler)
			{
				if (clsTransaction != null)
				{
					clsTransaction.Rollback();
				}
				mclsAppSettings.ExHandler.HandleException(fehler, enuExHandling.Inform);
			}
			finally
			{
				if (clsCommand != null)
				{
					clsCommand.Cancel();
					clsCommand.Dispose();
					clsCommand = null;
				}

				if (clsTransaction != null)
				{
					clsTransaction.Dispose();
					clsTransaction = null;
				}
			}
		}

		/// <summary>
		/// Sets CompletelyProcessed to true on every tblDocs row whose IdDocType is 45 and leaves
		/// all other document types unchanged. No schema change happens in this step.
		/// </summary>
		private void UpdateDatabaseToVersion414(ProtocolHandler protocol)
		{		
			System.Data.IDbTransaction clsTransaction = null;
			System.Data.IDbCommand clsCommand = null;

			try
			{
				clsTransaction = mclsAppSettings.Connection.BeginTransaction();
				clsCommand = mclsAppSettings.Connection.CreateCommand();
				clsCommand.Transaction = clsTransaction;
				clsCommand.Connection = mclsAppSettings.Connection;

				PrepareDatabaseForUpdate(clsCommand);


				// The value comes from CSqlBool for the current DatabaseType rather than from a
				// fixed literal, which keeps this one statement usable on each engine in the enum.
				clsCommand.CommandText = "UPDATE tblDocs SET CompletelyProcessed = " + CSqlBool(true, mclsAppSettings.DatabaseType) + " Where IdDocType = 45";
				
				ExecuteNonQuery(clsCommand, 4500, protocol);

                

				clsTransaction.Commit();

				ReleaseDatabaseFromUpdate(clsCommand);
			}
			catch (Exception fehler)
			{
				if (clsTransaction != null)
				{
					clsTransaction.Rollback();
				}
				mclsAppSettings.ExHandler.HandleException(fehler, enuExHandling.Inform);
			}
			finally
			{
				if (clsCommand != null)
				{
					clsCommand.Cancel();
					clsCommand.Dispose();
					clsCommand = null;
				}

				if (clsTransaction != null)
				{
					clsTransaction.Dispose();
					clsTransaction = null;
				}
			}
		}

		/// <summary>
		/// Creates tblCashBox, then adds two long-text certificate columns to it outside the
		/// dialect switch.
		/// </summary>
		private void UpdateDatabaseToVersion415(ProtocolHandler protocol)
		{		
			System.Data.IDbTransaction clsTransaction = null;
			System.Data.IDbCommand clsCommand = null;

			try
			{
				clsTransaction = mclsAppSettings.Connection.BeginTransaction();
				clsCommand = mclsAppSettings.Connection.CreateCommand();
				clsCommand.Transaction = clsTransaction;
				clsCommand.Connection = mclsAppSettings.Connection;

				PrepareDatabaseForUpdate(clsCommand);

			

				switch (mclsAppSettings.DatabaseType)
				{
					case SupportedDatabases.Access:
					case SupportedDatabases.Odbc:
					case SupportedDatabases.SQLServerDotNet:
					case SupportedDatabases.Oledb:

						// IDCashBox is a plain NOT NULL primary key with no IDENTITY or
						// AUTO_INCREMENT, so every insert must supply a unique id itself.
						// Description is the only other column declared NOT NULL.
						clsCommand.CommandText = "CREATE TABLE tblCashBox (IDCashBox INT NOT NULL PRIMARY KEY," + 
							                                                 "Description VARCHAR(50) NOT NULL, " +
							                                                 "IPAdress VARCHAR(15), " +
							                                                 "CardPin VARCHAR(10), " +
							                                                 "CardReader VARCHAR(255), " +
							                                                 "CardSerial VARCHAR(255), " +
							                                                 "AESKey VARCHAR(255))";

						ExecuteNonQuery(clsCommand, protocol);

						break;
				
					case SupportedDatabases.MySql:

						clsCommand.CommandText = "CREATE TABLE tblCashBox (IDCashBox INT NOT NULL PRIMARY KEY," + 
														                     "Description VARCHAR(50) NOT NULL, "  +
														                     "IPAdress VARCHAR(15), " +
							                                                 "CardPin VARCHAR(10), " +
							                                                 "CardReader VARCHAR(255), " +
							                                                 "CardSerial VARCHAR(255), " +
							                                                 "AESKey VARCHAR(255)) ENGINE=InnoDB";

						ExecuteNonQuery(clsCommand, protocol);

						break;
				}	

                // Access names its long-text type MEMO; every other database type, including Odbc,
                // gets TEXT. These ALTER statements run whether or not the switch above created
                // the table.
                if (mclsAppSettings.DatabaseType == SupportedDatabases.Access)
                    clsCommand.CommandText = "ALTER TABLE tblCashBox ADD CardCertificate MEMO NULL";
                else
                    clsCommand.CommandText = "ALTER TABLE tblCashBox ADD CardCertificate TEXT NULL";
                
                ExecuteNonQuery(clsCommand, protocol);

                // CardCertificateChain uses the same MEMO or TEXT choice as CardCertificate and
                // must run after it only because both share the one command.
                if (mclsAppSettings.DatabaseType == SupportedDatabases.Access)
                    clsCommand.CommandText = "ALTER TABLE tblCashBox ADD CardCertificateChain MEMO NULL";
                else
                    clsCommand.CommandText = "ALTER TABLE tblCashBox ADD CardCertificateChain TEXT NULL";

                ExecuteNonQuery(clsCommand, protocol);



				clsTransaction.Commit();

				ReleaseDatabaseFromUpdate(clsCommand);
			}
			catch (Exception fehler)
			{
				if (clsTransaction != null)
				{
					clsTransaction.Rollback();
				}
				mclsAppSettings.ExHandler.HandleException(fehler, enuExHandling.Inform);
			}
			finally
			{
				if (clsCommand != null)
				{
					clsCommand.Cancel();
					clsCommand.Dispose();
					clsCommand = null;
				}

				if (clsTransaction != null)
				{
					clsTransaction.Dispose();
					clsTransaction = null;
				}
			}
		}

        
		/// <summary>
		/// Adds a PasswordKey VARCHAR(50) column to tblCashBox, so the table created by
		/// UpdateDatabaseToVersion415 must already exist, or the ALTER fails into the catch block.
		/// </summary>
		private void UpdateDatabaseToVersion416(ProtocolHandler protocol)
		{		
			System.Data.IDbTransaction clsTransaction = null;
			System.Data.IDbCommand clsCommand = null;

            

			try
			{
				clsTransaction = mclsAppSettings.Connection.BeginTransaction();
				clsCommand = mclsAppSettings.Connection.CreateCommand();
				clsCommand.Transaction = clsTransaction;
				clsCommand.Connection = mclsAppSettings.Connection;

				PrepareDatabaseForUpdate(clsCommand);

                clsCommand.CommandText = "ALTER TABLE tblCashBox ADD PasswordKey VARCHAR(50)";
                
				ExecuteNonQuery(clsCommand, protocol);




				clsTransaction.Commit();

				ReleaseDatabaseFromUpdate(clsCommand);
			}
			catch (Exception fehler)
			{
				if (clsTransaction != null)
				{
					clsTransaction.Rollback();
				}
				mclsAppSettings.ExHandler.HandleException(fehler, enuExHandling.Inform);
			}
			finally
			{
				if (clsCommand != null)
				{
					clsCommand.Cancel();
					clsCommand.Dispose();
					clsCommand = null;
				}

				if (clsTransaction != null)
				{
					clsTransaction.Dispose();
					clsTransaction = null;
				}
			}
		}

        /// <summary>
        /// Creates tblDocs_AdditionalAdress with an auto-numbered IdAuto key, integer company,
        /// document type and document id columns defaulting to 0, an IdAdress VARCHAR(15) and a
        /// Description VARCHAR(250).
        /// </summary>
        private void UpdateDatabaseToVersion417(ProtocolHandler protocol)
        {
            System.Data.IDbTransaction clsTransaction = null;
            System.Data.IDbCommand clsCommand = null;



            try
            {
                clsTransaction = mclsAppSettings.Connection.BeginTransaction();
                clsCommand = mclsAppSettings.Connection.CreateCommand();
                clsCommand.Transaction = clsTransaction;
                clsCommand.Connection = mclsAppSettings.Connection;

                PrepareDatabaseForUpdate(clsCommand);


                // Uses the same dialect split as the other CREATE TABLE steps: IDENTITY for
                // Access, Odbc, SQLServerDotNet and Oledb, and AUTO_INCREMENT plus ENGINE=InnoDB
                // for MySql. Other types create nothing and still commit.
                switch (mclsAppSettings.DatabaseType)
                {
                    case SupportedDatabases.Access:
                    case SupportedDatabases.Odbc:
                    case SupportedDatabases.SQLServerDotNet:
                    case SupportedDatabases.Oledb:

                        clsCommand.CommandText = "CREATE TABLE tblDocs_AdditionalAdress (IdAuto INT IDENTITY PRIMARY KEY," +
                                                                                        "IdCompany INT DEFAULT 0, " +
                                                                                        "IdDocType INT DEFAULT 0, " +
                                                                                        "IdDoc INT DEFAULT 0, " +
                                                                                        "IdAdress VARCHAR(15), " +
                                                                                        "Description VARCHAR(250))";

                        ExecuteNonQuery(clsCommand, protocol);

                        break;

                    case SupportedDatabases.MySql:

                        clsCommand.CommandText = "CREATE TABLE tblDocs_AdditionalAdress (IdAuto INT AUTO_INCREMENT PRIMARY KEY," +
                                                                                       "IdCompany INT DEFAULT 0, " +
                                                                                       "IdDocType INT DEFAULT 0, " +
                                                                                       "IdDoc INT DEFAULT 0, " +
                                                                                       "IdAdress VARCHAR(15), " +
                                                                                       "Description VARCHAR(250)) ENGINE=InnoDB";

                        ExecuteNonQuery(clsCommand, protocol);

                        break;
                }



                clsTransaction.Commit();

                ReleaseDatabaseFromUpdate(clsCommand);
            }
            catch (Exception fehler)
            {
                if (clsTransaction != null)
                {
                    clsTransaction.Rollback();
                }
                mclsAppSettings.ExHandler.HandleException(fehler, enuExHandling.Inform);
            }
            finally
            {
                if (clsCommand != null)
                {
                    clsCommand.Cancel();
                    clsCommand.Dispose();
                    clsCommand = null;
                }

                if (clsTransaction != null)
                {
                    clsTransaction.Dispose();
                    clsTransaction = null;
                }
            }
        }
	}
}
