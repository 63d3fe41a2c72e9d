/*
 * Upgrades an existing database schema in one transaction. It creates a five-level specification
 * hierarchy of tables (books, groups, subgroups, positions, position details) and a table for
 * specification lines on documents, then adds or widens columns on existing tables. Every
 * statement goes through one command bound to one transaction on mclsAppSettings.Connection. The
 * SQL text is picked per mclsAppSettings.DatabaseType, because Access, the SQL Server style types
 * and MySql differ in type names, identifier quoting and syntax. Tables are created first, then
 * columns and primary keys, then foreign keys, and then the transaction commits. Any exception
 * rolls back and is shown to the user instead of being thrown.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout.Utils;

namespace ZenlaVik
{
	public partial class Welcome
	{
		/// <summary>
		/// Führt die Programmaktualisierung auf die angegebene Version aus.
		/// </summary>
		/// <param name="protocol">Databasechange- Protokoll.</param>
		private void UpdateDatabaseToVersion311(ZallaFen.ProtocolHandler protocol)
		{
			// Both locals start as null so that the catch and finally blocks can tell whether
			// BeginTransaction or CreateCommand got far enough to need a rollback or disposal. If
			// BeginTransaction itself throws, both stay null and only the exception is shown.
			IDbTransaction mdbTransaction 	= null;
			IDbCommand mdbCommand 			= null;

			try
			{
				// The transaction is opened on the shared application connection, so that
				// connection must already be open when this method is called. Every later
				// statement joins this transaction through the single command.
				mdbTransaction = mclsAppSettings.Connection.BeginTransaction();	
				mdbCommand = mclsAppSettings.Connection.CreateCommand();
				// The transaction is bound before any CommandText is set, because ADO.NET
				// providers such as SqlClient reject a command on a connection with a pending
				// transaction unless the command carries that transaction. The connection is
				// assigned explicitly to the same object the command came from.
				mdbCommand.Transaction = mdbTransaction;
				mdbCommand.Connection = mclsAppSettings.Connection;

				// This runs before any schema change and uses the same command, so whatever it
				// executes is part of this transaction. Its counterpart ReleaseDatabaseFromUpdate
				// is reached only after Commit succeeds.
				PrepareDatabaseForUpdate(mdbCommand);

				// Every switch on DatabaseType in this method follows one pattern: Access, MSSql,
				// OleDb and ODBC share one SQL text, and MySql gets its own with ENGINE=InnoDB and
				// backtick quoting. A type outside these cases matches nothing, and that step runs
				// no statement. This first table is the root of the hierarchy and is keyed by a
				// single ID of up to 50 characters.
				switch(mclsAppSettings.DatabaseType)
				{
					case ZallaFen.DataHandler.SupportedDatabases.Access:
					case ZallaFen.DataHandler.SupportedDatabases.MSSql:
					case ZallaFen.DataHandler.SupportedDatabases.OleDb:
					case ZallaFen.DataHandler.SupportedDatabases.ODBC:
						mdbCommand.CommandText = "CREATE TABLE tblSpecification_Books (ID VARCHAR(50) NOT NULL PRIMARY KEY," +
							"DescriptionLine1 VARCHAR(50) NOT NULL, DescriptionLine2 VARCHAR(50), Version VARCHAR(20), " +
							"SpecificationID VARCHAR(20))";
						ExecuteNonQuery(mdbCommand, protocol);
						break;
					// InnoDB is requested explicitly because MySQL enforces FOREIGN KEY
					// constraints only on InnoDB tables. The foreign keys added further down
					// depend on this.
					case ZallaFen.DataHandler.SupportedDatabases.MySql:
                        mdbCommand.CommandText = "CREATE TABLE tblSpecification_Books (ID VARCHAR(50) NOT NULL PRIMARY KEY," +
							"DescriptionLine1 VARCHAR(50) NOT NULL, DescriptionLine2 VARCHAR(50), Version VARCHAR(20), " +
							"SpecificationID VARCHAR(20)) ENGINE=InnoDB";
						ExecuteNonQuery(mdbCommand, protocol);
						break;
				}
		
				// Long free-text columns are added after CREATE TABLE with a type that depends on
				// the engine: Access uses MEMO and every other type gets TEXT. Both columns are
				// declared NULL, so rows need no value for them.
				if (mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.Access)
				{
					mdbCommand.CommandText = "ALTER TABLE tblSpecification_Books ADD Description MEMO NULL";
				}
				else
				{
					mdbCommand.CommandText = "ALTER TABLE tblSpecification_Books ADD Description TEXT NULL";
				}
				ExecuteNonQuery(mdbCommand, protocol);

				if (mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.Access)
				{
					mdbCommand.CommandText = "ALTER TABLE tblSpecification_Books ADD Comment MEMO NULL";
				}
				else
				{
					mdbCommand.CommandText = "ALTER TABLE tblSpecification_Books ADD Comment TEXT NULL";
				}
				ExecuteNonQuery(mdbCommand, protocol);

				// VersionDate and Identifier use the same text for all database types. VersionDate
				// defaults to 0 rather than NULL for rows inserted without it.
				mdbCommand.CommandText = "ALTER TABLE tblSpecification_Books ADD VersionDate INT DEFAULT 0";
				ExecuteNonQuery(mdbCommand, protocol);

				mdbCommand.CommandText = "ALTER TABLE tblSpecification_Books ADD Identifier VARCHAR(20)";
				ExecuteNonQuery(mdbCommand, protocol);

				// A group belongs to a book through IdBook. The table is created without a key,
				// and its composite primary key is added by a separate ALTER below, after the text
				// columns.
				switch(mclsAppSettings.DatabaseType)
				{
					case ZallaFen.DataHandler.SupportedDatabases.Access:
					case ZallaFen.DataHandler.SupportedDatabases.MSSql:
					case ZallaFen.DataHandler.SupportedDatabases.OleDb:
					case ZallaFen.DataHandler.SupportedDatabases.ODBC:
						mdbCommand.CommandText = "CREATE TABLE tblSpecification_Groups (" +
							"IdBook VARCHAR(50) NOT NULL,GroupNumber VARCHAR(30) NOT NULL, " +
							"DescriptionLine1 VARCHAR(150) NOT NULL, DescriptionLine2 VARCHAR(150)," +
							"Version VARCHAR(20), MainGroupNumber VARCHAR(10), UpperGroupNumber VARCHAR(10), PosNr VARCHAR(20))";
						ExecuteNonQuery(mdbCommand, protocol);
						break;
					case ZallaFen.DataHandler.SupportedDatabases.MySql:
						mdbCommand.CommandText = "CREATE TABLE tblSpecification_Groups (" +
							"IdBook VARCHAR(50) NOT NULL,GroupNumber VARCHAR(30) NOT NULL, " +
							"DescriptionLine1 VARCHAR(150) NOT NULL, DescriptionLine2 VARCHAR(150)," +
							"Version VARCHAR(20), MainGroupNumber VARCHAR(10), UpperGroupNumber VARCHAR(10), PosNr VARCHAR(20)) ENGINE=InnoDB";
						ExecuteNonQuery(mdbCommand, protocol);
						break;
				}		
		
				if (mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.Access)
				{
					mdbCommand.CommandText = "ALTER TABLE tblSpecification_Groups ADD Description MEMO NULL";
				}
				else
				{
					mdbCommand.CommandText = "ALTER TABLE tblSpecification_Groups ADD Description TEXT NULL";
				}
				ExecuteNonQuery(mdbCommand, protocol);

				if (mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.Access)
				{
					mdbCommand.CommandText = "ALTER TABLE tblSpecification_Groups ADD Comment MEMO NULL";
				}
				else
				{
					mdbCommand.CommandText = "ALTER TABLE tblSpecification_Groups ADD Comment TEXT NULL";
				}
				ExecuteNonQuery(mdbCommand, protocol);

				// The key (IdBook, GroupNumber) lets the same group number appear in different
				// books. For example, ('B1','01') and ('B2','01') are distinct rows, while a
				// second ('B1','01') is rejected. This key must exist before the SubGroups foreign
				// key further down, which references exactly these two columns.
				switch(mclsAppSettings.DatabaseType)
				{
					case ZallaFen.DataHandler.SupportedDatabases.Access:
					case ZallaFen.DataHandler.SupportedDatabases.MSSql:
					case ZallaFen.DataHandler.SupportedDatabases.OleDb:
					case ZallaFen.DataHandler.SupportedDatabases.ODBC:
						mdbCommand.CommandText = "ALTER TABLE tblSpecification_Groups ADD "+
							"CONSTRAINT PK_tblSpecification_Groups PRIMARY KEY (IdBook, GroupNumber)";
						ExecuteNonQuery(mdbCommand, protocol);
						break;
					case ZallaFen.DataHandler.SupportedDatabases.MySql:
						mdbCommand.CommandText = "ALTER TABLE tblSpecification_Groups ADD "+
							"CONSTRAINT PK_tblSpecification_Groups PRIMARY KEY (`IdBook`, `GroupNumber`)";
						ExecuteNonQuery(mdbCommand, protocol);
						break;
				}		
		
				// Subgroups repeat the group's key columns and add SubGroupNumber. Each level of
				// the hierarchy carries its parent's full key instead of a surrogate ID.
				switch(mclsAppSettings.DatabaseType)
				{
					case ZallaFen.DataHandler.SupportedDatabases.Access:
					case ZallaFen.DataHandler.SupportedDatabases.MSSql:
					case ZallaFen.DataHandler.SupportedDatabases.OleDb:
					case ZallaFen.DataHandler.SupportedDatabases.ODBC:
						mdbCommand.CommandText = "CREATE TABLE tblSpecification_SubGroups (" +
							"IdBook VARCHAR(50) NOT NULL,GroupNumber VARCHAR(30) NOT NULL, " +
							"SubGroupNumber VARCHAR(30) NOT NULL,"+
							"DescriptionLine1 VARCHAR(150) NOT NULL, DescriptionLine2 VARCHAR(150),"+
							"Version VARCHAR(20), MainGroupNumber VARCHAR(10), UpperGroupNumber VARCHAR(10), PosNr VARCHAR(20))";
						ExecuteNonQuery(mdbCommand, protocol);
						break;
					case ZallaFen.DataHandler.SupportedDatabases.MySql:
						mdbCommand.CommandText = "CREATE TABLE tblSpecification_SubGroups (" +
							"IdBook VARCHAR(50) NOT NULL,GroupNumber VARCHAR(30) NOT NULL, " +
							"SubGroupNumber VARCHAR(30) NOT NULL,"+
							"DescriptionLine1 VARCHAR(150) NOT NULL, DescriptionLine2 VARCHAR(150),"+
							"Version VARCHAR(20), MainGroupNumber VARCHAR(10), UpperGroupNumber VARCHAR(10), PosNr VARCHAR(20)) ENGINE=InnoDB";
						ExecuteNonQuery(mdbCommand, protocol);
						break;
				}		
		
				if (mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.Access)
				{
					mdbCommand.CommandText = "ALTER TABLE tblSpecification_SubGroups ADD Description MEMO NULL";
				}
				else
				{
					mdbCommand.CommandText = "ALTER TABLE tblSpecification_SubGroups ADD Description TEXT NULL";
				}
				ExecuteNonQuery(mdbCommand, protocol);

				if (mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.Access)
				{
					mdbCommand.CommandText = "ALTER TABLE tblSpecification_SubGroups ADD Comment MEMO NULL";
				}
				else
				{
					mdbCommand.CommandText = "ALTER TABLE tblSpecification_SubGroups ADD Comment TEXT NULL";
				}
				ExecuteNonQuery(mdbCommand, protocol);

				// The key is (IdBook, GroupNumber, SubGroupNumber), so the same subgroup number
				// may recur under different groups of the same book.
				switch(mclsAppSettings.DatabaseType)
				{
					case ZallaFen.DataHandler.SupportedDatabases.Access:
					case ZallaFen.DataHandler.SupportedDatabases.MSSql:
					case ZallaFen.DataHandler.SupportedDatabases.OleDb:
					case ZallaFen.DataHandler.SupportedDatabases.ODBC:
						mdbCommand.CommandText = "ALTER TABLE tblSpecification_SubGroups ADD "+
							"CONSTRAINT PK_tblSpecification_SubGroups PRIMARY KEY (IdBook, GroupNumber, SubGroupNumber)";
						ExecuteNonQuery(mdbCommand, protocol);
						break;
					case ZallaFen.DataHandler.SupportedDatabases.MySql:
						mdbCommand.CommandText = "ALTER TABLE tblSpecification_SubGroups ADD "+
							"CONSTRAINT PK_tblSpecification_SubGroups PRIMARY KEY (`IdBook`, `GroupNumber`, `SubGroupNumber`)";
						ExecuteNonQuery(mdbCommand, protocol);
						break;
				}		
		
				// Positions extend the subgroup key with PositionNumber and carry Measure and a
				// REAL Quantity. Price columns are added as separate statements next.
				switch(mclsAppSettings.DatabaseType)
				{
					case ZallaFen.DataHandler.SupportedDatabases.Access:
					case ZallaFen.DataHandler.SupportedDatabases.MSSql:
					case ZallaFen.DataHandler.SupportedDatabases.OleDb:
					case ZallaFen.DataHandler.SupportedDatabases.ODBC:
						mdbCommand.CommandText = "CREATE TABLE tblSpecification_Positions (" +
							"IdBook VARCHAR(50) NOT NULL,GroupNumber VARCHAR(30) NOT NULL, " +
							"SubGroupNumber VARCHAR(30) NOT NULL,"+
							"PositionNumber VARCHAR(30) NOT NULL, DescriptionLine1 VARCHAR(250) NOT NULL, DescriptionLine2 VARCHAR(255), "+
							"Version VARCHAR(20), MainGroupNumber VARCHAR(10), UpperGroupNumber VARCHAR(10), PosNr VARCHAR(20), "+
							"Measure VARCHAR(5), " +
							"Quantity REAL)";
						ExecuteNonQuery(mdbCommand, protocol);
						break;
					case ZallaFen.DataHandler.SupportedDatabases.MySql:
						mdbCommand.CommandText = "CREATE TABLE tblSpecification_Positions (" +
							"IdBook VARCHAR(50) NOT NULL,GroupNumber VARCHAR(30) NOT NULL, " +
							"SubGroupNumber VARCHAR(30) NOT NULL,"+
							"PositionNumber VARCHAR(30) NOT NULL, DescriptionLine1 VARCHAR(250) NOT NULL, DescriptionLine2 VARCHAR(255), "+
							"Version VARCHAR(20), MainGroupNumber VARCHAR(10), UpperGroupNumber VARCHAR(10), PosNr VARCHAR(20), "+
							"Measure VARCHAR(5), " +
							"Quantity REAL) ENGINE=InnoDB";
						ExecuteNonQuery(mdbCommand, protocol);
						break;
				}		
		
				if (mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.Access)
				{
					mdbCommand.CommandText = "ALTER TABLE tblSpecification_Positions ADD Description MEMO NULL";
				}
				else
				{
					mdbCommand.CommandText = "ALTER TABLE tblSpecification_Positions ADD Description TEXT NULL";
				}
				ExecuteNonQuery(mdbCommand, protocol);

				if (mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.Access)
				{
					mdbCommand.CommandText = "ALTER TABLE tblSpecification_Positions ADD Comment MEMO NULL";
				}
				else
				{
					mdbCommand.CommandText = "ALTER TABLE tblSpecification_Positions ADD Comment TEXT NULL";
				}
				ExecuteNonQuery(mdbCommand, protocol);

				// Price columns are MONEY in the shared branch and DECIMAL(19,4) for MySql, which
				// has no MONEY type; DECIMAL(19,4) keeps four decimal places, as SQL Server money
				// does. The two surcharge columns are REAL in the shared branch but DECIMAL in
				// MySql. All of them default to 0. Each branch adds its primary key after its
				// columns, so the table is complete before the next step.
				switch(mclsAppSettings.DatabaseType)
				{
					case ZallaFen.DataHandler.SupportedDatabases.Access:
					case ZallaFen.DataHandler.SupportedDatabases.MSSql:
					case ZallaFen.DataHandler.SupportedDatabases.OleDb:
					case ZallaFen.DataHandler.SupportedDatabases.ODBC:
						mdbCommand.CommandText = "ALTER TABLE tblSpecification_Positions ADD PiecePriceSales MONEY DEFAULT 0";
						ExecuteNonQuery(mdbCommand, protocol);
						mdbCommand.CommandText = "ALTER TABLE tblSpecification_Positions ADD PiecePricePurchase MONEY DEFAULT 0";
						ExecuteNonQuery(mdbCommand, protocol);
						mdbCommand.CommandText = "ALTER TABLE tblSpecification_Positions ADD SalaryPrice MONEY DEFAULT 0";
						ExecuteNonQuery(mdbCommand, protocol);
						mdbCommand.CommandText = "ALTER TABLE tblSpecification_Positions ADD MaterialPrice MONEY DEFAULT 0";
						ExecuteNonQuery(mdbCommand, protocol);
						mdbCommand.CommandText = "ALTER TABLE tblSpecification_Positions ADD SalaryPricePurchase MONEY DEFAULT 0";
						ExecuteNonQuery(mdbCommand, protocol);
						mdbCommand.CommandText = "ALTER TABLE tblSpecification_Positions ADD MaterialPricePurchase MONEY DEFAULT 0";
						ExecuteNonQuery(mdbCommand, protocol);
						mdbCommand.CommandText = "ALTER TABLE tblSpecification_Positions ADD SurchargeSalary REAL DEFAULT 0";
						ExecuteNonQuery(mdbCommand, protocol);
						mdbCommand.CommandText = "ALTER TABLE tblSpecification_Positions ADD SurchargeMaterial REAL DEFAULT 0";
						ExecuteNonQuery(mdbCommand, protocol);

						// This is a four-column key, so a position is unique only within its book,
						// group and subgroup, as in ('B1','01','A','0010').
						mdbCommand.CommandText = "ALTER TABLE tblSpecification_Positions ADD "+
							"CONSTRAINT PK_tblSpecification_Positions PRIMARY KEY "+
							"(IdBook, GroupNumber, SubGroupNumber, PositionNumber)";
						ExecuteNonQuery(mdbCommand, protocol);
						break;
					case ZallaFen.DataHandler.SupportedDatabases.MySql:
						mdbCommand.CommandText = "ALTER TABLE tblSpecification_Positions ADD PiecePriceSales DECIMAL (19,4) DEFAULT 0";
						ExecuteNonQuery(mdbCommand, protocol);
						mdbCommand.CommandText = "ALTER TABLE tblSpecification_Positions ADD PiecePricePurchase DECIMAL (19,4) DEFAULT 0";
						ExecuteNonQuery(mdbCommand, protocol);
						mdbCommand.CommandText = "ALTER TABLE tblSpecification_Positions ADD SalaryPrice DECIMAL (19,4) DEFAULT 0";
						ExecuteNonQuery(mdbCommand, protocol);
						mdbCommand.CommandText = "ALTER TABLE tblSpecification_Positions ADD MaterialPrice DECIMAL (19,4) DEFAULT 0";
						ExecuteNonQuery(mdbCommand, protocol);
						mdbCommand.CommandText = "ALTER TABLE tblSpecification_Positions ADD SalaryPricePurchase DECIMAL (19,4) DEFAULT 0";
						ExecuteNonQuery(mdbCommand, protocol);
						mdbCommand.CommandText = "ALTER TABLE tblSpecification_Positions ADD MaterialPricePurchase DECIMAL (19,4) DEFAULT 0";
						ExecuteNonQuery(mdbCommand, protocol);
						mdbCommand.CommandText = "ALTER TABLE tblSpecification_Positions ADD SurchargeSalary DECIMAL (19,4) DEFAULT 0";
						ExecuteNonQuery(mdbCommand, protocol);
						mdbCommand.CommandText = "ALTER TABLE tblSpecification_Positions ADD SurchargeMaterial DECIMAL (19,4) DEFAULT 0";
						ExecuteNonQuery(mdbCommand, protocol);

						mdbCommand.CommandText = "ALTER TABLE tblSpecification_Positions ADD "+
							"CONSTRAINT PK_tblSpecification_Positions PRIMARY KEY "+
							"(`IdBook`, `GroupNumber`, `SubGroupNumber`, `PositionNumber`)";
						ExecuteNonQuery(mdbCommand, protocol);
						break;
				}		
		
				// Detail lines sit under a position and are numbered by Line, an INT that
				// completes the key. IdArticle holds an article reference, but no foreign key is
				// created for it here.
				switch(mclsAppSettings.DatabaseType)
				{
					case ZallaFen.DataHandler.SupportedDatabases.Access:
					case ZallaFen.DataHandler.SupportedDatabases.MSSql:
					case ZallaFen.DataHandler.SupportedDatabases.OleDb:
					case ZallaFen.DataHandler.SupportedDatabases.ODBC:
						mdbCommand.CommandText = "CREATE TABLE tblSpecification_PositionsDetails (" +
							"IdBook VARCHAR(50) NOT NULL,GroupNumber VARCHAR(30) NOT NULL, " +
							"SubGroupNumber VARCHAR(30) NOT NULL,"+
							"PositionNumber VARCHAR(30) NOT NULL, Line INT NOT NULL, DescriptionLine1 VARCHAR(250) NOT NULL, DescriptionLine2 VARCHAR(255), "+
							"IdArticle VARCHAR(15), Measure VARCHAR(5), " +
							"Quantity REAL, PriceUnit INT)";
						ExecuteNonQuery(mdbCommand, protocol);
						break;
					case ZallaFen.DataHandler.SupportedDatabases.MySql:
						mdbCommand.CommandText = "CREATE TABLE tblSpecification_PositionsDetails (" +
							"IdBook VARCHAR(50) NOT NULL,GroupNumber VARCHAR(30) NOT NULL, " +
							"SubGroupNumber VARCHAR(30) NOT NULL,"+
							"PositionNumber VARCHAR(30) NOT NULL, Line INT NOT NULL, DescriptionLine1 VARCHAR(250) NOT NULL, DescriptionLine2 VARCHAR(255), "+
							"IdArticle VARCHAR(15), Measure VARCHAR(5), " +
							"Quantity REAL, PriceUnit INT) ENGINE=InnoDB";
						ExecuteNonQuery(mdbCommand, protocol);
						break;
				}		
		
				// Minutes is added outside the switch because REAL with DEFAULT 0 is written the
				// same way for every type. It must come after the CREATE TABLE of either branch.
				mdbCommand.CommandText = "ALTER TABLE tblSpecification_PositionsDetails ADD Minutes REAL DEFAULT 0";
				ExecuteNonQuery(mdbCommand, protocol);

				switch(mclsAppSettings.DatabaseType)
				{
					case ZallaFen.DataHandler.SupportedDatabases.Access:
					case ZallaFen.DataHandler.SupportedDatabases.MSSql:
					case ZallaFen.DataHandler.SupportedDatabases.OleDb:
					case ZallaFen.DataHandler.SupportedDatabases.ODBC:
						mdbCommand.CommandText = "ALTER TABLE tblSpecification_PositionsDetails ADD PiecePrice MONEY DEFAULT 0";
						ExecuteNonQuery(mdbCommand, protocol);
						mdbCommand.CommandText = "ALTER TABLE tblSpecification_PositionsDetails ADD PosPrice MONEY DEFAULT 0";
						ExecuteNonQuery(mdbCommand, protocol);
						mdbCommand.CommandText = "ALTER TABLE tblSpecification_PositionsDetails ADD SalaryPrice MONEY DEFAULT 0";
						ExecuteNonQuery(mdbCommand, protocol);
						mdbCommand.CommandText = "ALTER TABLE tblSpecification_PositionsDetails ADD MaterialPrice MONEY DEFAULT 0";
						ExecuteNonQuery(mdbCommand, protocol);
						mdbCommand.CommandText = "ALTER TABLE tblSpecification_PositionsDetails ADD SurchargeSalary REAL DEFAULT 0";
						ExecuteNonQuery(mdbCommand, protocol);
						mdbCommand.CommandText = "ALTER TABLE tblSpecification_PositionsDetails ADD SurchargeMaterial REAL DEFAULT 0";
						ExecuteNonQuery(mdbCommand, protocol);

						mdbCommand.CommandText = "ALTER TABLE tblSpecification_PositionsDetails ADD "+
							"CONSTRAINT PK_tblSpecification_PositionsDetails PRIMARY KEY "+
							"(IdBook, GroupNumber, SubGroupNumber, PositionNumber, Line)";
						ExecuteNonQuery(mdbCommand, protocol);
						break;
					case ZallaFen.DataHandler.SupportedDatabases.MySql:
						mdbCommand.CommandText = "ALTER TABLE tblSpecification_PositionsDetails ADD PiecePrice DECIMAL (19,4) DEFAULT 0";
						ExecuteNonQuery(mdbCommand, protocol);
						mdbCommand.CommandText = "ALTER TABLE tblSpecification_PositionsDetails ADD PosPrice DECIMAL (19,4) DEFAULT 0";
						ExecuteNonQuery(mdbCommand, protocol);
						mdbCommand.CommandText = "ALTER TABLE tblSpecification_PositionsDetails ADD SalaryPrice DECIMAL (19,4) DEFAULT 0";
						ExecuteNonQuery(mdbCommand, protocol);
						mdbCommand.CommandText = "ALTER TABLE tblSpecification_PositionsDetails ADD MaterialPrice DECIMAL (19,4) DEFAULT 0";
						ExecuteNonQuery(mdbCommand, protocol);
						mdbCommand.CommandText = "ALTER TABLE tblSpecification_PositionsDetails ADD SurchargeSalary DECIMAL (19,4) DEFAULT 0";
						ExecuteNonQuery(mdbCommand, protocol);
						mdbCommand.CommandText = "ALTER TABLE tblSpecification_PositionsDetails ADD SurchargeMaterial DECIMAL (19,4) DEFAULT 0";
						ExecuteNonQuery(mdbCommand, protocol);

						mdbCommand.CommandText = "ALTER TABLE tblSpecification_PositionsDetails ADD "+
							"CONSTRAINT PK_tblSpecification_PositionsDetails PRIMARY KEY "+
							"(`IdBook`, `GroupNumber`, `SubGroupNumber`, `PositionNumber`, `Line`)";
						ExecuteNonQuery(mdbCommand, protocol);
						break;
				}	     			
		
				// Foreign keys come only after all four tables and their primary keys exist,
				// because each one references its parent's primary key columns; moving this block
				// before the key steps would make these statements fail. The chain runs from Books
				// to Groups to SubGroups to Positions to PositionsDetails, so a child row can be
				// inserted only if its full parent key is present.
				switch(mclsAppSettings.DatabaseType)
				{
					case ZallaFen.DataHandler.SupportedDatabases.Access:
					case ZallaFen.DataHandler.SupportedDatabases.MSSql:
					case ZallaFen.DataHandler.SupportedDatabases.OleDb:
					case ZallaFen.DataHandler.SupportedDatabases.ODBC:
						// Square brackets quote identifiers in Access and SQL Server syntax; the
						// MySql branch uses backticks instead.
						mdbCommand.CommandText = "ALTER TABLE tblSpecification_Groups "+
							"ADD CONSTRAINT FK_tblSpecification_Books_tblSpecification_Books FOREIGN KEY " +
							" (" +
							"[IdBook]" +
							") " +
							"REFERENCES tblSpecification_Books " +
							"(" +
							"[ID]" +
							")";
						ExecuteNonQuery(mdbCommand, protocol);

						// The foreign-key columns get a separate index here: ODBC and MSSql use
						// NONCLUSTERED syntax, and Access uses plain CREATE INDEX. OleDb matches
						// neither condition, so for OleDb only the constraint is added. The same
						// three-way split repeats after each foreign key below.
						if((mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.ODBC) ||
							(mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.MSSql))
						{
							mdbCommand.CommandText = "CREATE NONCLUSTERED INDEX UI_tblSpecification_Books_tblSpecification_Groups "+
								"ON tblSpecification_Groups "+
								"(" +
								"IdBook ASC " +
								")";
							ExecuteNonQuery(mdbCommand, protocol);
						}
						if(mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.Access)
						{
							mdbCommand.CommandText = "CREATE INDEX UI_tblSpecification_Books_tblSpecification_Groups "+
								"ON tblSpecification_Groups "+
								"(" +
								"IdBook ASC " +
								")";
							ExecuteNonQuery(mdbCommand, protocol);
						}				

						// SubGroups reference both columns of the Groups primary key, so subgroup
						// ('B1','01','A') requires group ('B1','01') to exist.
						mdbCommand.CommandText = "ALTER TABLE tblSpecification_SubGroups "+
							"ADD CONSTRAINT FK_tblSpecification_Groups_tblSpecification_SubGroups FOREIGN KEY " +
							" (" +
							"[IdBook], [GroupNumber]" +
							") " +
							"REFERENCES tblSpecification_Groups " +
							"(" +
							"[IdBook], [GroupNumber]" +
							")";
						ExecuteNonQuery(mdbCommand, protocol);

						if((mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.ODBC) ||
							(mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.MSSql))
						{
							mdbCommand.CommandText = "CREATE NONCLUSTERED INDEX UI_tblSpecification_Groups_tblSpecification_SubGroups "+
								"ON tblSpecification_SubGroups "+
								"(" +
								"IdBook, "+
								"GroupNumber"+
								")";
							ExecuteNonQuery(mdbCommand, protocol);
						}
						if(mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.Access)
						{
							mdbCommand.CommandText = "CREATE INDEX UI_tblSpecification_Groups_tblSpecification_SubGroups "+
								"ON tblSpecification_SubGroups "+
								"(" +
								"[IdBook], "+
								"[GroupNumber]"+
								")";
							ExecuteNonQuery(mdbCommand, protocol);
						}				
						
						// Positions reference the three-column SubGroups key in the same order as
						// that key is declared.
						mdbCommand.CommandText = "ALTER TABLE tblSpecification_Positions "+
							"ADD CONSTRAINT FK_tblSpecification_SubGroups_tblSpecification_Positions FOREIGN KEY " +
							" (" +
							"[IdBook], [GroupNumber], [SubGroupNumber]" +
							") " +
							"REFERENCES tblSpecification_SubGroups " +
							"(" +
							"[IdBook], [GroupNumber], [SubGroupNumber]" +
							")";
						ExecuteNonQuery(mdbCommand, protocol);

						if((mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.ODBC) ||
							(mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.MSSql))
						{
							mdbCommand.CommandText = "CREATE NONCLUSTERED INDEX UI_tblSpecification_SubGroups_tblSpecification_Positions "+
								"ON tblSpecification_Positions "+
								"(" +
								"IdBook, "+
								"GroupNumber, "+
								"SubGroupNumber"+
								")";
							ExecuteNonQuery(mdbCommand, protocol);
						}
						if(mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.Access)
						{
							mdbCommand.CommandText = "CREATE INDEX UI_tblSpecification_SubGroups_tblSpecification_Positions "+
								"ON tblSpecification_Positions "+
								"(" +
								"[IdBook], "+
								"[GroupNumber], "+
								"[SubGroupNumber]"+
								")";
							ExecuteNonQuery(mdbCommand, protocol);
						}				

						// Details reference the four-column Positions key, which closes the chain.
						// Line is not part of the reference.
						mdbCommand.CommandText = "ALTER TABLE tblSpecification_PositionsDetails "+
							"ADD CONSTRAINT FK_tblSpecification_Positions_tblSpecification_PositionsDetails FOREIGN KEY " +
							" (" +
							"[IdBook], [GroupNumber], [SubGroupNumber], [PositionNumber]" +
							") " +
							"REFERENCES tblSpecification_Positions " +
							"(" +
							"[IdBook], [GroupNumber], [SubGroupNumber], [PositionNumber]" +
							")";
						ExecuteNonQuery(mdbCommand, protocol);

						if((mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.ODBC) ||
							(mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.MSSql))
						{
							mdbCommand.CommandText = "CREATE NONCLUSTERED INDEX UI_tblSpecification_Positions_tblSpecification_PositionsDetails "+
								"ON tblSpecification_PositionsDetails "+
								"(" +
								"IdBook, "+
								"GroupNumber, "+
								"SubGroupNumber, "+
								"PositionNumber"+
								")";
							ExecuteNonQuery(mdbCommand, protocol);
						}
						if(mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.Access)
						{
							mdbCommand.CommandText = "CREATE INDEX UI_tblSpecification_Positions_tblSpecification_PositionsDetails "+
								"ON tblSpecification_PositionsDetails "+
								"(" +
								"[IdBook], "+
								"[GroupNumber], "+
								"[SubGroupNumber], "+
								"[PositionNumber]"+
								")";
							ExecuteNonQuery(mdbCommand, protocol);
						}				
						break;
					// MySql declares each foreign key and its index in one ALTER TABLE, and names
					// the index like the constraint. ON DELETE RESTRICT and ON UPDATE RESTRICT
					// make MySQL refuse to delete or rekey a parent row while children point to
					// it. For example, deleting book 'B1' fails while any group has IdBook 'B1'.
					case ZallaFen.DataHandler.SupportedDatabases.MySql:
						mdbCommand.CommandText = "ALTER TABLE tblSpecification_Groups "+
							"ADD CONSTRAINT FK_tblSpecification_Books_tblSpecification_Groups FOREIGN KEY (`IdBook`) "+
							"REFERENCES tblSpecification_Books (`ID`) "+
							"ON DELETE RESTRICT "+
							"ON UPDATE RESTRICT, "+
							"ADD INDEX FK_tblSpecification_Books_tblSpecification_Groups (`IdBook` ASC)";
						ExecuteNonQuery(mdbCommand, protocol);

						// In these index column lists, ASC applies only to the last column; the
						// other columns use MySQL's default order, which is also ascending.
						mdbCommand.CommandText = "ALTER TABLE tblSpecification_SubGroups "+
							"ADD CONSTRAINT FK_tblSpecification_Groups_tblSpecification_SubGroups FOREIGN KEY (`IdBook`, `GroupNumber`) "+
							"REFERENCES tblSpecification_Groups (`IdBook`, `GroupNumber`) "+
							"ON DELETE RESTRICT "+
							"ON UPDATE RESTRICT, "+
							"ADD INDEX FK_tblSpecification_Groups_tblSpecification_SubGroups (`IdBook`, `GroupNumber` ASC)";
						ExecuteNonQuery(mdbCommand, protocol);

						mdbCommand.CommandText = "ALTER TABLE tblSpecification_Positions "+
							"ADD CONSTRAINT FK_tblSpecification_SubGroups_tblSpecification_Positions FOREIGN KEY (`IdBook`, `GroupNumber`,`SubGroupNumber`) "+
							"REFERENCES tblSpecification_SubGroups (`IdBook`, `GroupNumber`, `SubGroupNumber`) "+
							"ON DELETE RESTRICT "+
							"ON UPDATE RESTRICT, "+
							"ADD INDEX FK_tblSpecification_SubGroups_tblSpecification_Positions (`IdBook`, `GroupNumber`, `SubGroupNumber` ASC)";
						ExecuteNonQuery(mdbCommand, protocol);

						mdbCommand.CommandText = "ALTER TABLE tblSpecification_PositionsDetails "+
							"ADD CONSTRAINT FK_tblSpecification_Positions_tblSpecification_PositionsDetails FOREIGN KEY (`IdBook`, `GroupNumber`, `SubGroupNumber`, `PositionNumber`) "+
							"REFERENCES tblSpecification_Positions (`IdBook`, `GroupNumber`, `SubGroupNumber`, `PositionNumber`) "+
							"ON DELETE RESTRICT "+
							"ON UPDATE RESTRICT, "+
							"ADD INDEX FK_tblSpecification_Positions_tblSpecification_PositionsDetails (`IdBook`, `GroupNumber`, `SubGroupNumber`, `PositionNumber` ASC)";
						ExecuteNonQuery(mdbCommand, protocol);
						break;
				}

				// These columns are added to existing tables with the same text for every database
				// type, and existing rows get NULL in them.
				mdbCommand.CommandText = "ALTER TABLE tblCompanies ADD IdAdress VARCHAR(15)";
				ExecuteNonQuery(mdbCommand, protocol);

				// IdSpecificationBook has the same VARCHAR(50) width as tblSpecification_Books.ID,
				// but no foreign key is declared for it here.
				mdbCommand.CommandText = "ALTER TABLE tblDocs ADD IdSpecificationBook VARCHAR(50)";
				ExecuteNonQuery(mdbCommand, protocol);
		
				mdbCommand.CommandText = "ALTER TABLE tblDocs_Details ADD IdSpecificationBook VARCHAR(50)";
				ExecuteNonQuery(mdbCommand, protocol);

				// SpecificationGuid on document details has the same width as the first key column
				// of tblDocs_Details_Specifications created below. In this method the two are
				// related by value only.
				mdbCommand.CommandText = "ALTER TABLE tblDocs_Details ADD SpecificationGuid VARCHAR(50)";
				ExecuteNonQuery(mdbCommand, protocol);

				// DescriptionLine2 on tblArticles and tblCalculations_Details is widened to
				// VARCHAR(255), the width used by the new position tables. The SQL Server style
				// types use ALTER COLUMN and MySql uses MODIFY. The tblArticles statement goes
				// through the ExecuteNonQuery overload with the extra argument 1500; the
				// tblCalculations_Details statement uses the usual overload.
				switch(mclsAppSettings.DatabaseType)
				{
					case ZallaFen.DataHandler.SupportedDatabases.Access:
					case ZallaFen.DataHandler.SupportedDatabases.MSSql:
					case ZallaFen.DataHandler.SupportedDatabases.OleDb:
					case ZallaFen.DataHandler.SupportedDatabases.ODBC:
						mdbCommand.CommandText = "ALTER TABLE tblArticles ALTER COLUMN DescriptionLine2 VARCHAR(255)";
						ExecuteNonQuery(mdbCommand,1500 , protocol);
						mdbCommand.CommandText = "ALTER TABLE tblCalculations_Details ALTER COLUMN DescriptionLine2 VARCHAR(255)";
						ExecuteNonQuery(mdbCommand, protocol);
						break;
					case ZallaFen.DataHandler.SupportedDatabases.MySql:
						mdbCommand.CommandText = "ALTER TABLE tblArticles MODIFY DescriptionLine2 VARCHAR(255)";
						ExecuteNonQuery(mdbCommand, 1500, protocol);
						mdbCommand.CommandText = "ALTER TABLE tblCalculations_Details MODIFY DescriptionLine2 VARCHAR(255)";
						ExecuteNonQuery(mdbCommand, protocol);
						break;
				}		

				// Specification lines on documents get their own table, keyed by SpecificationGuid
				// and Line rather than by the book hierarchy. Its columns mirror
				// tblSpecification_PositionsDetails without the four hierarchy key columns.
				switch(mclsAppSettings.DatabaseType)
				{
					case ZallaFen.DataHandler.SupportedDatabases.Access:
					case ZallaFen.DataHandler.SupportedDatabases.MSSql:
					case ZallaFen.DataHandler.SupportedDatabases.OleDb:
					case ZallaFen.DataHandler.SupportedDatabases.ODBC:
						mdbCommand.CommandText = "CREATE TABLE tblDocs_Details_Specifications (" +
							"SpecificationGuid VARCHAR(50) NOT NULL,Line INT NOT NULL, DescriptionLine1 VARCHAR(250) NOT NULL, DescriptionLine2 VARCHAR(255), "+
							"IdArticle VARCHAR(15), Measure VARCHAR(5), " +
							"Quantity REAL, PriceUnit INT)";
						ExecuteNonQuery(mdbCommand, protocol);
						break;
					case ZallaFen.DataHandler.SupportedDatabases.MySql:
						mdbCommand.CommandText = "CREATE TABLE tblDocs_Details_Specifications (" +
							"SpecificationGuid VARCHAR(50) NOT NULL,Line INT NOT NULL, DescriptionLine1 VARCHAR(250) NOT NULL, DescriptionLine2 VARCHAR(255), "+
							"IdArticle VARCHAR(15), Measure VARCHAR(5), " +
							"Quantity REAL, PriceUnit INT) ENGINE=InnoDB";
						ExecuteNonQuery(mdbCommand, protocol);
						break;
				}
		
				// As with the position details table, Minutes is added once for all database types
				// after either CREATE branch.
				mdbCommand.CommandText = "ALTER TABLE tblDocs_Details_Specifications ADD Minutes REAL DEFAULT 0";
				ExecuteNonQuery(mdbCommand, protocol);

				// The price columns split the same way as for position details, MONEY against
				// DECIMAL(19,4), and the primary key (SpecificationGuid, Line) comes last in each
				// branch.
				switch(mclsAppSettings.DatabaseType)
				{
					case ZallaFen.DataHandler.SupportedDatabases.Access:
					case ZallaFen.DataHandler.SupportedDatabases.MSSql:
					case ZallaFen.DataHandler.SupportedDatabases.OleDb:
					case ZallaFen.DataHandler.SupportedDatabases.ODBC:
						mdbCommand.CommandText = "ALTER TABLE tblDocs_Details_Specifications ADD PiecePrice MONEY DEFAULT 0";
						ExecuteNonQuery(mdbCommand, protocol);
						mdbCommand.CommandText = "ALTER TABLE tblDocs_Details_Specifications ADD PosPrice MONEY DEFAULT 0";
						ExecuteNonQuery(mdbCommand, protocol);
						mdbCommand.CommandText = "ALTER TABLE tblDocs_Details_Specifications ADD SalaryPrice MONEY DEFAULT 0";
						ExecuteNonQuery(mdbCommand, protocol);
						mdbCommand.CommandText = "ALTER TABLE tblDocs_Details_Specifications ADD MaterialPrice MONEY DEFAULT 0";
						ExecuteNonQuery(mdbCommand, protocol);
						mdbCommand.CommandText = "ALTER TABLE tblDocs_Details_Specifications ADD SurchargeSalary REAL DEFAULT 0";
						ExecuteNonQuery(mdbCommand, protocol);
						mdbCommand.CommandText = "ALTER TABLE tblDocs_Details_Specifications ADD SurchargeMaterial REAL DEFAULT 0";
						ExecuteNonQuery(mdbCommand, protocol);

						mdbCommand.CommandText = "ALTER TABLE tblDocs_Details_Specifications ADD "+
							"CONSTRAINT PK_tblDocs_Details_Specifications PRIMARY KEY "+
							"(SpecificationGuid, Line)";
						ExecuteNonQuery(mdbCommand, protocol);
						break;
					case ZallaFen.DataHandler.SupportedDatabases.MySql:
						mdbCommand.CommandText = "ALTER TABLE tblDocs_Details_Specifications ADD PiecePrice DECIMAL (19,4) DEFAULT 0";
						ExecuteNonQuery(mdbCommand, protocol);
						mdbCommand.CommandText = "ALTER TABLE tblDocs_Details_Specifications ADD PosPrice DECIMAL (19,4) DEFAULT 0";
						ExecuteNonQuery(mdbCommand, protocol);
						mdbCommand.CommandText = "ALTER TABLE tblDocs_Details_Specifications ADD SalaryPrice DECIMAL (19,4) DEFAULT 0";
						ExecuteNonQuery(mdbCommand, protocol);
						mdbCommand.CommandText = "ALTER TABLE tblDocs_Details_Specifications ADD MaterialPrice DECIMAL (19,4) DEFAULT 0";
						ExecuteNonQuery(mdbCommand, protocol);
						mdbCommand.CommandText = "ALTER TABLE tblDocs_Details_Specifications ADD SurchargeSalary DECIMAL (19,4) DEFAULT 0";
						ExecuteNonQuery(mdbCommand, protocol);
						mdbCommand.CommandText = "ALTER TABLE tblDocs_Details_Specifications ADD SurchargeMaterial DECIMAL (19,4) DEFAULT 0";
						ExecuteNonQuery(mdbCommand, protocol);

						mdbCommand.CommandText = "ALTER TABLE tblDocs_Details_Specifications ADD "+
							"CONSTRAINT PK_tblDocs_Details_Specifications PRIMARY KEY "+
							"(`SpecificationGuid`, `Line`)";
						ExecuteNonQuery(mdbCommand, protocol);
						break;
				}
		
				// Commit is reached only if every earlier statement succeeded; any exception jumps
				// to the catch block first, where the transaction is rolled back.
				mdbTransaction.Commit();

				// This runs after Commit and is skipped whenever any statement has thrown.
				ReleaseDatabaseFromUpdate(mdbCommand);
			}
			catch (Exception objException)
			{
				// The null check covers a failure in BeginTransaction itself, when there is no
				// transaction to roll back.
				if (mdbTransaction != null)
				{
					mdbTransaction.Rollback();
				}
				
				// The exception is shown through the shared handler and not rethrown. The method
				// therefore returns normally either way, and the caller cannot tell success from
				// failure by the call alone.
				mclsAppSettings.ExHandler.HandleException(objException, ZallaFen.ExHandler.enuExHandling.Show);
			}
			finally
			{
				// The finally block runs after success and failure alike. The command is
				// cancelled, then disposed, and then the transaction it used is disposed; both
				// references are set to null afterwards.
				if (mdbCommand != null)
				{
					mdbCommand.Cancel();
					mdbCommand.Dispose();
					mdbCommand = null;
				}
		
				if (mdbTransaction != null)
				{
					mdbTransaction.Dispose();
					mdbTransaction = null;
				}
			}        
		}
	}
}
