/*
 * Static helpers that put five ADO.NET providers (OLE DB, ODBC, SqlClient, MySQL Connector and
 * OracleClient) behind IDbConnection, IDataAdapter and DataTable results. The provider is found at
 * run time from the class name of a connection or adapter through GetConnectionType. The database
 * engine is found from substrings of the connection string through GetDatabaseFromConnection.
 * Provider-specific code switches on these results and then casts, so an object that disagrees
 * with a passed-in type raises InvalidCastException. Metadata helpers build parameterized
 * information_schema queries, take their markers from ParameterMarker and bind the values in order
 * through GetParameterAdapter; connection strings come from templates of "#Key#" placeholders
 * filled by plain text replacement.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Data.OracleClient;
using System.Data.Common;

using MySql.Data.MySqlClient;
using ZallaFen.ODBCManager;

namespace ZallaFen.DBConnection
{
	// The callers name this class SDDBConnection; LanleFen stays as the name of the same helpers.
	public class LanleFen : SDDBConnection
	{
	}

	/// <summary>
	/// Declares only static methods plus the nested DBConnectionType enum and ListItem class, and
	/// has no fields of its own, so each method works from its arguments alone.
	/// </summary>
	public class SDDBConnection
	{
		#region Classen

		/// <summary>
		/// Only the first six names carry distinct values, 0 to 5; every later name is an alias
		/// that shares one of them, so a switch over the six ConnectionType* members covers all
		/// aliases. Because several names share a value, ToString on such a value may return any
		/// one of its names, so values of this enum should be compared as values, not as text.
		/// </summary>
		public enum DBConnectionType
		{
			/// <summary>
			/// Zero is the enum's default and the result of GetConnectionType for null or
			/// unrecognized objects; the connection and adapter factories return null for it.
			/// </summary>
			ConnectionTypeNone = 0,
			ConnectionTypeOLEDB = 1,
			ConnectionTypeODBC = 2,
			ConnectionTypeSQLNative = 3,
			ConnectionTypeMySQL = 4,
			ConnectionTypeOracle = 5,
			// names the callers use for the same connection type
			None = ConnectionTypeNone,
			AccessOLEDB = ConnectionTypeOLEDB, ConnectionTypeDatabase = ConnectionTypeOLEDB, ConnectionTypeOle = ConnectionTypeOLEDB, ConnectionTypeOleDbClient = ConnectionTypeOLEDB, OLEBD = ConnectionTypeOLEDB, OLEDBConnection = ConnectionTypeOLEDB, Ole = ConnectionTypeOLEDB, OleDB = ConnectionTypeOLEDB, OleDb = ConnectionTypeOLEDB,
			ODBCConnection = ConnectionTypeODBC, Odbc = ConnectionTypeODBC, OdbcMySql = ConnectionTypeODBC,
			MSSQLDB = ConnectionTypeSQLNative, MsSql = ConnectionTypeSQLNative, Sql = ConnectionTypeSQLNative, SqlConnection = ConnectionTypeSQLNative,
			DirectMySQL = ConnectionTypeMySQL, MYSQL = ConnectionTypeMySQL, MySQL = ConnectionTypeMySQL, MySQLDotNetConnector = ConnectionTypeMySQL, MySVQLCon = ConnectionTypeMySQL, MySql = ConnectionTypeMySQL, MySqlConnection = ConnectionTypeMySQL, MySqlConnector = ConnectionTypeMySQL, MySql_MySqlData = ConnectionTypeMySQL,
		}

        /// <summary>
        /// Plain pair of strings with no link to the connection code; both start as empty strings
        /// and become null only if a caller assigns null.
        /// </summary>
        public class ListItem
        {
            #region Felder

            private string mlstKey = "";
            private string mlstValue = "";

            #endregion Felder

            public ListItem()
            {
            }

            #region Accessoren

            public string Key
            {
                get
                {
                    return(mlstKey);
                }
                set
                {
                    mlstKey = value;
                }
            }
            
            public string Value
            {
                get
                {
                    return(mlstValue);
                }
                set
                {
                    mlstValue = value;
                }
            }

            #endregion Accessoren
        }

		#endregion Classen

		#region StringBuilder

		/// <summary>
		/// Parses with the generic, non-ODBC quoting rules; see the overload below.
		/// </summary>
		private static DbConnectionStringBuilder m_builder( string ConnectionString )
		{
			return m_builder( ConnectionString, false );
		}

		/// <summary>
		/// Loads the text into an untyped DbConnectionStringBuilder so that keys can be looked up
		/// case-insensitively without knowing the provider; the generic builder maps no synonyms,
		/// so "Server" and "Data Source" stay distinct keys. Malformed text makes the
		/// ConnectionString setter throw ArgumentException, which reaches the availability checks
		/// that call this.
		/// </summary>
		private static DbConnectionStringBuilder m_builder( string ConnectionString, bool useOdbcRules )
		{
			DbConnectionStringBuilder builder = new DbConnectionStringBuilder( useOdbcRules );
			builder.ConnectionString = ConnectionString;

			return(builder);
		}

		/// <summary>
		/// Returns the value in the form DbConnectionStringBuilder would write after "key=",
		/// quoting it when it holds characters such as ';' or quotes; null and empty strings are
		/// returned unchanged.
		/// </summary>
		private static string QuoteConnectionValue( string value, bool useOdbcRules )
		{
			if( string.IsNullOrEmpty( value ) )
				return( value );

			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			DbConnectionStringBuilder.AppendKeyValuePair( sb, "k", value, useOdbcRules );
			// The builder writes the dummy key "k" and "=" first, so Substring(2) drops exactly
			// those two characters. For example, with non-ODBC rules the value pa;ss is written as
			// k="pa;ss", and the method returns "pa;ss" with its double quotes, which keeps the
			// semicolon inside the value.
			return( sb.ToString().Substring( 2 ) );
		}

		#endregion

		#region Connections

		/// <summary>
		/// Each of these factories only constructs the provider connection from the string; none of
		/// them opens it.
		/// </summary>
		private static IDbConnection GetMsSqlConnection( string connection )
		{
			return( new SqlConnection( connection ) );
		}

		private static IDbConnection GetMySqlConnection( string connection )
		{
			return( new MySqlConnection( connection ) );
		}

		private static IDbConnection GetOracleConnection( string connection )
		{
			return( new OracleConnection( connection ) );
		}

		private static IDbConnection GetOleDbConnection( string connection )
		{
			return( new OleDbConnection( connection ) );
		}

		private static IDbConnection GetOdbcConnection( string connection )
		{
			return( new OdbcConnection( connection ) );
		}

		#endregion

		#region Adapters

		/// <summary>
		/// Dispatches to factories that build an adapter from select text and a connection string,
		/// so the adapter makes its own connection. ConnectionTypeNone and any other value fall
		/// through and return null, which callers have to check before use.
		/// </summary>
		private static IDataAdapter GetAdapter( string connection, string selectcommand, DBConnectionType conType )
		{
			IDataAdapter returnObj = null;

			switch( conType )
			{
				case DBConnectionType.ConnectionTypeOLEDB:
					returnObj = GetOleDbAdapter( connection, selectcommand );
					break;
				case DBConnectionType.ConnectionTypeODBC:
					returnObj = GetOdbcAdapter( connection, selectcommand );
					break;
				case DBConnectionType.ConnectionTypeSQLNative:
					returnObj = GetMsSqlAdapter( connection, selectcommand );
					break;
				case DBConnectionType.ConnectionTypeMySQL:
					returnObj = GetMySqlAdapter( connection, selectcommand );
					break;
				case DBConnectionType.ConnectionTypeOracle:
					returnObj = GetOracleAdapter( connection, selectcommand );
					break;
				case DBConnectionType.ConnectionTypeNone:
					break;
				default:
					break;
			}

			return( returnObj );
		}

		/// <summary>
		/// Wraps an existing command, which must be of the provider's class (for example SqlCommand
		/// for ConnectionTypeSQLNative) or the cast in the factory throws; returns null for
		/// ConnectionTypeNone.
		/// </summary>
		private static IDataAdapter GetAdapter( IDbCommand selectcommand, DBConnectionType conType )
		{
			IDataAdapter returnObj = null;

			switch( conType )
			{
				case DBConnectionType.ConnectionTypeOLEDB:
					returnObj = GetOleDbAdapter( selectcommand );
					break;
				case DBConnectionType.ConnectionTypeODBC:
					returnObj = GetOdbcAdapter( selectcommand );
					break;
				case DBConnectionType.ConnectionTypeSQLNative:
					returnObj = GetMsSqlAdapter( selectcommand );
					break;
				case DBConnectionType.ConnectionTypeMySQL:
					returnObj = GetMySqlAdapter( selectcommand );
					break;
				case DBConnectionType.ConnectionTypeOracle:
					returnObj = GetOracleAdapter( selectcommand );
					break;
				case DBConnectionType.ConnectionTypeNone:
					break;
				default:
					break;
			}

			return( returnObj );
		}

		/// <summary>
		/// Builds the adapter on the caller's connection object, so Fill uses that connection;
		/// conType must match the connection's class. Reached from the public
		/// GetAdapter(IDbConnection, string), which derives conType from the connection itself.
		/// </summary>
		private static IDataAdapter GetAdapter( IDbConnection connection, string selectcommand, DBConnectionType conType )
		{
			IDataAdapter returnObj = null;

			switch( conType )
			{
				case DBConnectionType.ConnectionTypeOLEDB:
					returnObj = GetOleDbAdapter( connection, selectcommand );
					break;
				case DBConnectionType.ConnectionTypeODBC:
					returnObj = GetOdbcAdapter( connection, selectcommand );
					break;
				case DBConnectionType.ConnectionTypeSQLNative:
					returnObj = GetMsSqlAdapter( connection, selectcommand );
					break;
				case DBConnectionType.ConnectionTypeMySQL:
					returnObj = GetMySqlAdapter( connection, selectcommand );
					break;
				case DBConnectionType.ConnectionTypeOracle:
					returnObj = GetOracleAdapter( connection, selectcommand );
					break;
				case DBConnectionType.ConnectionTypeNone:
					break;
				default:
					break;
			}

			return( returnObj );
		}

		/// <summary>
		/// Same dispatch but also forwards a transaction, which may be null; reached from the
		/// public GetAdapter(IDbConnection, IDbTransaction, string) and from GetParameterAdapter.
		/// </summary>
		private static IDataAdapter GetAdapter( IDbConnection connection, IDbTransaction transaction, string selectcommand, DBConnectionType conType )
		{
			IDataAdapter returnObj = null;

			switch( conType )
			{
				case DBConnectionType.ConnectionTypeOLEDB:
					returnObj = GetOleDbAdapter( connection, transaction, selectcommand );
					break;
				case DBConnectionType.ConnectionTypeODBC:
					returnObj = GetOdbcAdapter( connection, transaction, selectcommand );
					break;
				case DBConnectionType.ConnectionTypeSQLNative:
					returnObj = GetMsSqlAdapter( connection, transaction, selectcommand );
					break;
				case DBConnectionType.ConnectionTypeMySQL:
					returnObj = GetMySqlAdapter( connection, transaction, selectcommand );
					break;
				case DBConnectionType.ConnectionTypeOracle:
					returnObj = GetOracleAdapter( connection, transaction, selectcommand );
					break;
				case DBConnectionType.ConnectionTypeNone:
					break;
				default:
					break;
			}

			return( returnObj );
		}

		/// <summary>
		/// With a connection string the adapter creates a new connection of its own, which Fill
		/// opens and closes around each call.
		/// </summary>
		private static IDataAdapter GetMsSqlAdapter( string connection, string selectcommand )
		{
			return( new SqlDataAdapter( selectcommand, connection ) );
		}

		/// <summary>
		/// Attaches the transaction to whichever of the four commands exist; the transaction must
		/// be a SqlTransaction or the cast throws InvalidCastException.
		/// </summary>
		private static IDataAdapter GetMsSqlAdapter( string connection, IDbTransaction transaction, string selectcommand )
		{
			SqlDataAdapter adapter = new SqlDataAdapter( selectcommand, connection );

			// With a null transaction the adapter is returned just as built, like the two-argument
			// overload.
			if( transaction != null )
			{
				// The select-text constructor sets only SelectCommand, so these null checks skip
				// the delete, insert and update commands, which are still null on a new adapter.
				if( adapter.DeleteCommand != null)
					adapter.DeleteCommand.Transaction = (SqlTransaction)transaction;

				if( adapter.InsertCommand != null)
					adapter.InsertCommand.Transaction = (SqlTransaction)transaction;
				
				if( adapter.SelectCommand != null)
					adapter.SelectCommand.Transaction = (SqlTransaction)transaction;
				
				if( adapter.UpdateCommand != null)
					adapter.UpdateCommand.Transaction = (SqlTransaction)transaction;
			}

			return( adapter );
		}

		/// <summary>
		/// Same as the string overload but on the caller's connection, which must be a
		/// SqlConnection; a given transaction must belong to that connection, because SqlClient
		/// rejects a command whose transaction comes from another connection when it executes.
		/// </summary>
		private static IDataAdapter GetMsSqlAdapter( IDbConnection connection, IDbTransaction transaction, string selectcommand )
		{
			SqlDataAdapter adapter = new SqlDataAdapter( selectcommand, (SqlConnection)connection );

			if( transaction != null )
			{
				if( adapter.DeleteCommand != null)
					adapter.DeleteCommand.Transaction = (SqlTransaction)transaction;

				if( adapter.InsertCommand != null)
					adapter.InsertCommand.Transaction = (SqlTransaction)transaction;
				
				if( adapter.SelectCommand != null)
					adapter.SelectCommand.Transaction = (SqlTransaction)transaction;
				
				if( adapter.UpdateCommand != null)
					adapter.UpdateCommand.Transaction = (SqlTransaction)transaction;
			}

			return( adapter );
		}

		/// <summary>
		/// MySQL counterparts of the SqlClient factories; they follow the same construction and
		/// transaction rules, with casts to MySqlConnection, MySqlCommand and MySqlTransaction.
		/// </summary>
		private static IDataAdapter GetMySqlAdapter( string connection, string selectcommand )
		{
			return( new MySqlDataAdapter( selectcommand, connection ) );
		}

		/// <summary>
		/// The command must be a MySqlCommand; the adapter uses it with its own connection and
		/// transaction settings.
		/// </summary>
		private static IDataAdapter GetMySqlAdapter( IDbCommand selectcommand )
		{
			return( new MySqlDataAdapter( (MySqlCommand)selectcommand ) );
		}

		private static IDataAdapter GetMySqlAdapter( string connection, IDbTransaction transaction, string selectcommand )
		{
			MySqlDataAdapter adapter = new MySqlDataAdapter( selectcommand, connection );

			if( transaction != null )
			{
				if( adapter.DeleteCommand != null)
					adapter.DeleteCommand.Transaction = (MySqlTransaction)transaction;

				if( adapter.InsertCommand != null)
					adapter.InsertCommand.Transaction = (MySqlTransaction)transaction;
				
				if( adapter.SelectCommand != null)
					adapter.SelectCommand.Transaction = (MySqlTransaction)transaction;
				
				if( adapter.UpdateCommand != null)
					adapter.UpdateCommand.Transaction = (MySqlTransaction)transaction;
			}

			return( adapter );
		}

		private static IDataAdapter GetMySqlAdapter( IDbConnection connection, IDbTransaction transaction, string selectcommand )
		{
			MySqlDataAdapter adapter = new MySqlDataAdapter( selectcommand, (MySqlConnection)connection );

			if( transaction != null )
			{
				if( adapter.DeleteCommand != null)
					adapter.DeleteCommand.Transaction = (MySqlTransaction)transaction;

				if( adapter.InsertCommand != null)
					adapter.InsertCommand.Transaction = (MySqlTransaction)transaction;
				
				if( adapter.SelectCommand != null)
					adapter.SelectCommand.Transaction = (MySqlTransaction)transaction;
				
				if( adapter.UpdateCommand != null)
					adapter.UpdateCommand.Transaction = (MySqlTransaction)transaction;
			}

			return( adapter );
		}

		/// <summary>
		/// Oracle counterparts of the SqlClient factories, casting to the System.Data.OracleClient
		/// connection, command and transaction classes.
		/// </summary>
		private static IDataAdapter GetOracleAdapter( string connection, string selectcommand )
		{
			return( new OracleDataAdapter( selectcommand, connection ) );
		}

		private static IDataAdapter GetOracleAdapter( string connection, IDbTransaction transaction, string selectcommand )
		{
			OracleDataAdapter adapter = new OracleDataAdapter( selectcommand, connection );

			if( transaction != null )
			{
				if( adapter.DeleteCommand != null)
					adapter.DeleteCommand.Transaction = (OracleTransaction)transaction;

				if( adapter.InsertCommand != null)
					adapter.InsertCommand.Transaction = (OracleTransaction)transaction;
				
				if( adapter.SelectCommand != null)
					adapter.SelectCommand.Transaction = (OracleTransaction)transaction;
				
				if( adapter.UpdateCommand != null)
					adapter.UpdateCommand.Transaction = (OracleTransaction)transaction;
			}

			return( adapter );
		}

		private static IDataAdapter GetOracleAdapter( IDbConnection connection, IDbTransaction transaction, string selectcommand )
		{
			OracleDataAdapter adapter = new OracleDataAdapter( selectcommand, (OracleConnection)connection );

			if( transaction != null )
			{
				if( adapter.DeleteCommand != null)
					adapter.DeleteCommand.Transaction = (OracleTransaction)transaction;

				if( adapter.InsertCommand != null)
					adapter.InsertCommand.Transaction = (OracleTransaction)transaction;
				
				if( adapter.SelectCommand != null)
					adapter.SelectCommand.Transaction = (OracleTransaction)transaction;
				
				if( adapter.UpdateCommand != null)
					adapter.UpdateCommand.Transaction = (OracleTransaction)transaction;
			}

			return( adapter );
		}

		/// <summary>
		/// ODBC counterparts of the SqlClient factories, casting to OdbcConnection, OdbcCommand and
		/// OdbcTransaction.
		/// </summary>
		private static IDataAdapter GetOdbcAdapter( string connection, string selectcommand )
		{
			return( new OdbcDataAdapter( selectcommand, connection ) );
		}

		private static IDataAdapter GetOdbcAdapter( string connection, IDbTransaction transaction, string selectcommand )
		{
			OdbcDataAdapter adapter = new OdbcDataAdapter( selectcommand, connection );

			if( transaction != null )
			{
				if( adapter.DeleteCommand != null)
					adapter.DeleteCommand.Transaction = (OdbcTransaction)transaction;

				if( adapter.InsertCommand != null)
					adapter.InsertCommand.Transaction = (OdbcTransaction)transaction;
				
				if( adapter.SelectCommand != null)
					adapter.SelectCommand.Transaction = (OdbcTransaction)transaction;
				
				if( adapter.UpdateCommand != null)
					adapter.UpdateCommand.Transaction = (OdbcTransaction)transaction;
			}

			return( adapter );
		}

		private static IDataAdapter GetOdbcAdapter( IDbConnection connection, string selectcommand )
		{
			return( new OdbcDataAdapter( selectcommand, (OdbcConnection)connection ) );
		}

		private static IDataAdapter GetOdbcAdapter( IDbCommand selectcommand )
		{
			return( new OdbcDataAdapter( (OdbcCommand)selectcommand ) );
		}

		private static IDataAdapter GetOdbcAdapter( IDbConnection connection, IDbTransaction transaction, string selectcommand )
		{
			OdbcDataAdapter adapter = new OdbcDataAdapter( selectcommand, (OdbcConnection)connection );

			if( transaction != null )
			{
				if( adapter.DeleteCommand != null)
					adapter.DeleteCommand.Transaction = (OdbcTransaction)transaction;

				if( adapter.InsertCommand != null)
					adapter.InsertCommand.Transaction = (OdbcTransaction)transaction;
				
				if( adapter.SelectCommand != null)
					adapter.SelectCommand.Transaction = (OdbcTransaction)transaction;
				
				if( adapter.UpdateCommand != null)
					adapter.UpdateCommand.Transaction = (OdbcTransaction)transaction;
			}

			return( adapter );
		}

		/// <summary>
		/// OLE DB counterparts of the SqlClient factories, casting to OleDbConnection, OleDbCommand
		/// and OleDbTransaction.
		/// </summary>
		private static IDataAdapter GetOleDbAdapter( string connection, string selectcommand )
		{
			return( new OleDbDataAdapter( selectcommand, connection ) );
		}

		private static IDataAdapter GetOleDbAdapter( IDbConnection connection, string selectcommand )
		{
			return( new OleDbDataAdapter( selectcommand, (OleDbConnection)connection ) );
		}

		private static IDataAdapter GetOleDbAdapter( IDbCommand selectcommand )
		{
			return( new OleDbDataAdapter( (OleDbCommand)selectcommand ) );
		}

		private static IDataAdapter GetOleDbAdapter( IDbConnection connection, IDbTransaction transaction, string selectcommand )
		{
			OleDbDataAdapter adapter = new OleDbDataAdapter( selectcommand, (OleDbConnection)connection );

			if( transaction != null )
			{
				if( adapter.DeleteCommand != null)
					adapter.DeleteCommand.Transaction = (OleDbTransaction)transaction;

				if( adapter.InsertCommand != null)
					adapter.InsertCommand.Transaction = (OleDbTransaction)transaction;
				
				if( adapter.SelectCommand != null)
					adapter.SelectCommand.Transaction = (OleDbTransaction)transaction;
				
				if( adapter.UpdateCommand != null)
					adapter.UpdateCommand.Transaction = (OleDbTransaction)transaction;
			}

			return( adapter );
		}

		private static IDataAdapter GetOleDbAdapter( string connection, IDbTransaction transaction, string selectcommand )
		{
			OleDbDataAdapter adapter = new OleDbDataAdapter( selectcommand, connection );

			if( transaction != null )
			{
				if( adapter.DeleteCommand != null)
					adapter.DeleteCommand.Transaction = (OleDbTransaction)transaction;

				if( adapter.InsertCommand != null)
					adapter.InsertCommand.Transaction = (OleDbTransaction)transaction;
				
				if( adapter.SelectCommand != null)
					adapter.SelectCommand.Transaction = (OleDbTransaction)transaction;
				
				if( adapter.UpdateCommand != null)
					adapter.UpdateCommand.Transaction = (OleDbTransaction)transaction;
			}

			return( adapter );
		}

		/// <summary>
		/// Used by GetAdapter(IDbConnection, string, DBConnectionType) for Oracle; the connection
		/// must be an OracleConnection.
		/// </summary>
		private static IDataAdapter GetOracleAdapter( IDbConnection connection, string selectcommand )
		{
			return( new OracleDataAdapter( selectcommand, (OracleConnection)connection ) );
		}

		private static IDataAdapter GetOracleAdapter( IDbCommand selectcommand )
		{
			return( new OracleDataAdapter( (OracleCommand)selectcommand ) );
		}

		private static IDataAdapter GetMySqlAdapter( IDbConnection connection, string selectcommand )
		{
			return( new MySqlDataAdapter( selectcommand, (MySqlConnection)connection ) );
		}

		private static IDataAdapter GetMsSqlAdapter( IDbConnection connection, string selectcommand )
		{
			return( new SqlDataAdapter( selectcommand, (SqlConnection)connection ) );
		}

		/// <summary>
		/// The command must be a SqlCommand; used by the command-based GetAdapter dispatch.
		/// </summary>
		private static IDataAdapter GetMsSqlAdapter( IDbCommand selectcommand )
		{
			return( new SqlDataAdapter( (SqlCommand)selectcommand ) );
		}

		#endregion

		#region AvailablilityFunctions

		/// <summary>
		/// Reports whether the OLE DB provider named by the "provider" key is installed, comparing
		/// it case-insensitively with the SOURCES_NAME of each row the enumerator lists; without
		/// that key the search uses an empty name.
		/// </summary>
		private static bool IsOleProviderAvailable( string connection )
		{
			bool isAvailable = false;

			DbConnectionStringBuilder builder = m_builder( connection );
			string updatedProvider = "";
			if( builder.ContainsKey( "provider" ) )
				updatedProvider = builder["provider"].ToString();

			// GetElements lists the OLE DB providers and data sources registered on the local
			// machine, so the result describes this machine only.
			OleDbEnumerator enumerator = new OleDbEnumerator();
			foreach( DataRow row in enumerator.GetElements().Rows )
				if( row["SOURCES_NAME"].ToString().ToLower() == updatedProvider.ToLower() )
					return( true );

			return( isAvailable );
		}

		/// <summary>
		/// The search name is the fixed text "MySQL", so the result does not depend on the keys of
		/// the connection string, which only has to be parseable for m_builder.
		/// </summary>
		private static bool IsMySQLProviderAvailable( string connection )
		{
			bool isAvailable = false;

			DbConnectionStringBuilder builder = m_builder( connection );
			string updatedProvider = "MySQL";

			MySqlClientFactory factory = new MySqlClientFactory();
			// When the factory cannot enumerate sources, availability falls back to a
			// case-sensitive search of the registered provider factory names for "MySQL".
			if( factory.CanCreateDataSourceEnumerator )
			{
				foreach( DataRow row in factory.CreateDataSourceEnumerator().GetDataSources().Rows )
				{
					if( row["SOURCES_NAME"].ToString().ToLower() == updatedProvider.ToLower() )
						return( true );
				}
			}
			else
			{
				isAvailable = IsDBProviderAvailable( updatedProvider );
			}

			return( isAvailable );
		}

		/// <summary>
		/// Compares the "provider" value with the sources the OracleClient factory lists; if the
		/// factory reports that it cannot enumerate, the result is false with no further check.
		/// </summary>
		private static bool IsOracleProviderAvailable( string connection )
		{
			bool isAvailable = false;

			DbConnectionStringBuilder builder = m_builder( connection );
			string updatedProvider = "";
			if( builder.ContainsKey( "provider" ) )
				updatedProvider = builder["provider"].ToString();

			OracleClientFactory factory = OracleClientFactory.Instance;
			if( factory.CanCreateDataSourceEnumerator )
			{
				foreach( DataRow row in factory.CreateDataSourceEnumerator().GetDataSources().Rows )
					if( row["SOURCES_NAME"].ToString().ToLower() == updatedProvider.ToLower() )
						return( true );
			}

			return( isAvailable );
		}

		/// <summary>
		/// Treats SQL Server as available when the "data source" value contains,
		/// case-insensitively, a server name reported by the SqlClient enumerator, which lists
		/// instances visible on the network. For example "SRV01\SQLEXPRESS" matches a row whose
		/// ServerName is "srv01". A string that uses "Server=" instead of "Data Source=" leaves the
		/// searched value empty.
		/// </summary>
		private static bool IsSQLProviderAvailable( string connection )
		{
			bool isAvailable = false;

			DbConnectionStringBuilder builder = m_builder( connection );
			string updatedProvider = "";
			if( builder.ContainsKey( "data source" ) )
				updatedProvider = builder["data source"].ToString();

			SqlClientFactory factory = SqlClientFactory.Instance;
			if( factory.CanCreateDataSourceEnumerator )
			{
				foreach( DataRow row in factory.CreateDataSourceEnumerator().GetDataSources().Rows )
					if( updatedProvider.ToLower().Contains( row["ServerName"].ToString().ToLower() ) )
						return( true );
			}

			return( isAvailable );
		}

		/// <summary>
		/// True when any registered ADO.NET provider factory has a Name containing providername;
		/// Contains here is case-sensitive.
		/// </summary>
		private static bool IsDBProviderAvailable( string providername )
		{
			bool isAvailable = false;
			foreach( DataRow row in DbProviderFactories.GetFactoryClasses().Rows )
				if( row["Name"].ToString().Contains( providername ) )
					return( true );

			return( isAvailable );
		}

		/// <summary>
		/// Derives a driver name from the string, then looks it up either in the ODBC factory's
		/// source list, needing an exact case-insensitive match, or, when the factory cannot
		/// enumerate, in the driver list from ODBCManager, where a case-insensitive substring match
		/// is enough.
		/// </summary>
		private static bool IsOdbcProviderAvailable( string connection )
		{
			bool isAvailable = false;
			
			DbConnectionStringBuilder builder = m_builder( connection );
			string updatedProvider = "";
			if( builder.ContainsKey( "provider" ) )
				updatedProvider = builder["provider"].ToString();
			// A "driver" key overrides the "provider" value read just before.
			if( builder.ContainsKey( "driver" ) )
			{
				// Braces and the exact uppercase words ANSI and UNICODE are removed and the ends
				// trimmed, so "{SQL Server}" becomes "SQL Server"; Replace is case-sensitive, so a
				// lowercase "ansi" is kept.
				updatedProvider = builder["driver"].ToString().Replace( "{", "" ).Replace( "}", "" );
				updatedProvider = updatedProvider.Replace( "ANSI", "" ).Replace( "UNICODE", "" ).Trim();
			}

			OdbcFactory factory = OdbcFactory.Instance;
			if( factory.CanCreateDataSourceEnumerator )
			{
				foreach( DataRow row in factory.CreateDataSourceEnumerator().GetDataSources().Rows )
					if( row["SOURCES_NAME"].ToString().ToLower() == updatedProvider.ToLower() )
						return( true );
			}
			else
			{
				ODBCDriver[] drivers = ODBCManager.ODBCManager.GetODBCDrivers();
				// A null driver array is treated as no driver found.
				if( drivers != null )
				{
					for( int i=0; i < drivers.Length; i++ )
						if( drivers[i].GetODBCDriverName().ToLower().Contains( updatedProvider.ToLower() ) )
							return( true );
				}
			}

			return( isAvailable );
		}

		#endregion
		
		#region SchemaAndTableFunctions

		/// <summary>
		/// Turns a default-value expression from schema metadata into bare text: CString converts
		/// the object, doubled single quotes are dropped, leading '=' signs are trimmed, and then
		/// every double quote, parenthesis and single quote is removed. For example "((0))" becomes
		/// "0", "('abc')" becomes "abc" and "=\"x\"" becomes "x".
		/// </summary>
		private static string StripValue( object value )
		{
			string ret = DataHandler.CString( value ).Replace( "''", "" );
			
			if( ret.StartsWith( "=" ) )
				ret = ret.TrimStart( new char[]{'='} );
			
			ret = ret.Replace( "\"", "" ).Replace( "(", "" ).Replace( ")", "" ).Replace( "'", "" );

			return( ret );
		}

		/// <summary>
		/// Encloses a name in the quoting characters of the detected engine and doubles any closing
		/// quote inside it. MySQL turns a`b into `a``b`; SQL Server, Azure and Access turn a]b into
		/// [a]]b]; every other engine gets standard double quotes. Because
		/// GetDatabaseFromConnection falls back to Access, an unrecognized OLE DB or ODBC
		/// connection also gets brackets.
		/// </summary>
		private static string QuoteIdentifier( IDbConnection connection, string name )
		{
			string value = DataHandler.CString( name );

			switch( SDDBConnection.GetDatabaseFromConnection( connection ) )
			{
				case DataHandler.SupportedDatabases.MySQL:
					return( "`" + value.Replace( "`", "``" ) + "`" );
				case DataHandler.SupportedDatabases.MSSQL:
				case DataHandler.SupportedDatabases.SQLAzure:
				case DataHandler.SupportedDatabases.Access:
					return( "[" + value.Replace( "]", "]]" ) + "]" );
				default:
					return( "\"" + value.Replace( "\"", "\"\"" ) + "\"" );
			}
		}

		private static string ParameterMarker( IDbConnection connection, int index )
		{
			DBConnectionType conType = GetConnectionType( connection );
			if( conType == DBConnectionType.ConnectionTypeOLEDB || conType == DBConnectionType.ConnectionTypeODBC )
				return( "?" );

			return( "@p" + index );
		}

		private static IDataAdapter GetParameterAdapter( IDbConnection connection, IDbTransaction transaction, string selectcommand, params object[] values )
		{
			IDbDataAdapter adapter = (IDbDataAdapter)GetAdapter( connection, transaction, selectcommand );

			for( int i = 0; i < values.Length; i++ )
				AddParameter( adapter.SelectCommand, "@p" + i, DbType.String, values[i] );

			return( adapter );
		}

		/// <summary>
		/// Returns the IN parameters (name and data type) of a function or procedure from
		/// information_schema.parameters. SQL Server and Azure filter by specific_name only; MySQL
		/// also filters by the current database. Other engines throw, and every exception is
		/// rethrown to the caller.
		/// </summary>
		public static DataTable GetInParameters( IDbConnection connection, string FunctionOrProcedure, IDbTransaction transaction )
		{
			DataTable returnObj = new DataTable( FunctionOrProcedure );
			// The base query carries marker 0 for the routine name; the MySQL branch appends
			// marker 1 and passes connection.Database as the second value.
			string query = "select parameter_name, data_type from information_schema.parameters where specific_name=" + ParameterMarker( connection, 0 ) + " AND parameter_mode='IN'";
			
			try
			{
				DataHandler.SupportedDatabases database = SDDBConnection.GetDatabaseFromConnection( connection );
				switch( database )
				{
					case DataHandler.SupportedDatabases.MSSQL:
					case DataHandler.SupportedDatabases.SQLAzure:
						// Copy yields a table that no longer belongs to the temporary DataSet, so
						// it can be returned after the using block ends.
						using( DataSet tmpSet = new DataSet( FunctionOrProcedure ) )
						{
							GetParameterAdapter( connection, transaction, query, FunctionOrProcedure ).Fill(tmpSet);
							returnObj = tmpSet.Tables[0].Copy();
						}
						break;
					case DataHandler.SupportedDatabases.MySQL:
						query = query + " AND specific_schema=" + ParameterMarker( connection, 1 );
						using( DataSet tmpSet = new DataSet( FunctionOrProcedure ) )
						{
							GetParameterAdapter( connection, transaction, query, FunctionOrProcedure, connection.Database ).Fill(tmpSet);
							returnObj = tmpSet.Tables[0].Copy();
						}
						break;
					default:
						throw(new Exception( "Diese Funktion kann nur für MSSQL und MySQL Datenbanken ausgeführt werden !" ));
				}

				return( returnObj );
			}
			catch( Exception e )
			{
				throw(e);
			}
		}
		
		/// <summary>
		/// Lists function names. On SQL Server and Azure only functions whose DATA_TYPE is TABLE,
		/// that is table-valued functions, are listed, with no schema filter. On MySQL every
		/// function of the connection's current database is listed. Other engines throw.
		/// </summary>
		public static List<string> GetTableFunctions( IDbConnection connection, IDbTransaction transaction )
		{
			List<string> returnObj = new List<string>();
			string query = "";
			
			try
			{
				DataHandler.SupportedDatabases database = SDDBConnection.GetDatabaseFromConnection( connection );
				switch( database )
				{
					case DataHandler.SupportedDatabases.MSSQL:
					case DataHandler.SupportedDatabases.SQLAzure:
						query = "select SPECIFIC_NAME from information_schema.routines where routine_type='function' AND DATA_TYPE = 'TABLE'";
						using( DataSet tmpSet = new DataSet( "tmpSet" ) )
						{
							// No value needs binding here, so the plain adapter is used instead of
							// GetParameterAdapter.
							GetAdapter( connection, transaction, query ).Fill(tmpSet);

							for( int i = 0; i < tmpSet.Tables[0].Rows.Count; i++ )
						{
							returnObj.Add( tmpSet.Tables[0].Rows[i][0].ToString() );
						}
					}
						break;
					case DataHandler.SupportedDatabases.MySQL:
						query = "select SPECIFIC_NAME from information_schema.routines where routine_type='function' AND routine_schema=" + ParameterMarker( connection, 0 );
						using( DataSet tmpSet = new DataSet( "tmpSet" ) )
						{
							GetParameterAdapter( connection, transaction, query, connection.Database ).Fill(tmpSet);
							
							
							for( int i = 0; i < tmpSet.Tables[0].Rows.Count; i++ )
							{
								returnObj.Add( tmpSet.Tables[0].Rows[i][0].ToString() );
							}
						}
						break;
					default:
						throw(new Exception( "Diese Funktion kann nur für MSSQL und MySQL Datenbanken ausgeführt werden !" ));
				}

				return( returnObj );
			}
			catch( Exception e )
			{
				throw(e);
			}
		}
		
		/// <summary>
		/// Same pattern as GetTableFunctions for procedures: MySQL is limited to the current
		/// database through marker 0, while SQL Server and Azure list every PROCEDURE row with no
		/// schema filter; the first column of each row is collected as text.
		/// </summary>
		public static List<string> GetTableProcedures( IDbConnection connection, IDbTransaction transaction )
		{
			List<string> returnObj = new List<string>();
			string query = "";
			
			try
			{
				DataHandler.SupportedDatabases database = SDDBConnection.GetDatabaseFromConnection( connection );
				switch( database )
				{
					case DataHandler.SupportedDatabases.MySQL:
						query = "select SPECIFIC_NAME from information_schema.routines where routine_type='PROCEDURE' AND routine_schema=" + ParameterMarker( connection, 0 );
						using( DataSet tmpSet = new DataSet( "tmpSet" ) )
						{
							GetParameterAdapter( connection, transaction, query, connection.Database ).Fill(tmpSet);
							
							
							for( int i = 0; i < tmpSet.Tables[0].Rows.Count; i++ )
							{
								returnObj.Add( tmpSet.Tables[0].Rows[i][0].ToString() );
							}
						}
						break;
					case DataHandler.SupportedDatabases.MSSQL:
					case DataHandler.SupportedDatabases.SQLAzure:
						query = "select SPECIFIC_NAME from information_schema.routines where routine_type='PROCEDURE'";
						using( DataSet tmpSet = new DataSet( "tmpSet" ) )
						{
							GetAdapter( connection, transaction, query ).Fill(tmpSet);

							for( int i = 0; i < tmpSet.Tables[0].Rows.Count; i++ )
							{
								returnObj.Add( tmpSet.Tables[0].Rows[i][0].ToString() );
							}
						}
						break;
					default:
						throw(new Exception( "Diese Funktion kann nur für MSSQL und MySQL Datenbanken ausgeführt werden !" ));
				}

				return( returnObj );
			}
			catch( Exception e )
			{
				throw(e);
			}
		}
		
		/// <summary>
		/// Returns foreign-key constraint names for a table. MySQL filters by table and current
		/// database; SQL Server and Azure filter by table name only, so equally named tables in
		/// several schemas are merged. Access reads the OLE DB Foreign_Keys rowset, and other
		/// engines throw.
		/// </summary>
		public static List<string> GetTableForeignKeys( IDbConnection connection, IDbTransaction transaction, string Tablename )
		{
			List<string> returnObj = new List<string>();
			string query = "";
			
			try
			{
				DataHandler.SupportedDatabases database = SDDBConnection.GetDatabaseFromConnection( connection );
				switch( database )
				{
					case DataHandler.SupportedDatabases.MySQL:
						query = "select CONSTRAINT_NAME from INFORMATION_SCHEMA.TABLE_CONSTRAINTS where CONSTRAINT_TYPE='FOREIGN KEY' AND TABLE_NAME =" + ParameterMarker( connection, 0 ) + " AND CONSTRAINT_SCHEMA=" + ParameterMarker( connection, 1 );
						using( DataSet tmpSet = new DataSet( "tmpSet" ) )
						{
							GetParameterAdapter( connection, transaction, query, Tablename, connection.Database ).Fill(tmpSet);
							
							
							for( int i = 0; i < tmpSet.Tables[0].Rows.Count; i++ )
							{
								returnObj.Add( tmpSet.Tables[0].Rows[i][0].ToString() );
							}
						}
						break;
					case DataHandler.SupportedDatabases.MSSQL:
					case DataHandler.SupportedDatabases.SQLAzure:
						query = "select CONSTRAINT_NAME from INFORMATION_SCHEMA.TABLE_CONSTRAINTS where CONSTRAINT_TYPE='FOREIGN KEY' AND TABLE_NAME =" + ParameterMarker( connection, 0 );
						using( DataSet tmpSet = new DataSet( "tmpSet" ) )
						{
							GetParameterAdapter( connection, transaction, query, Tablename ).Fill(tmpSet);

							for( int i = 0; i < tmpSet.Tables[0].Rows.Count; i++ )
							{
								returnObj.Add( tmpSet.Tables[0].Rows[i][0].ToString() );
							}
						}
						break;
					case DataHandler.SupportedDatabases.Access:
						// Only the sixth restriction is set, to the table name; the other five are
						// null and so unrestricted. The connection must be an open
						// OleDbConnection.
						DataTable constraints= ((OleDbConnection)connection).GetOleDbSchemaTable(OleDbSchemaGuid.Foreign_Keys, new object[] { null, null, null, null, null, Tablename });

						// Each row contributes the value at column position 16, as text.
						for( int i = 0; i < constraints.Rows.Count; i++ )
							returnObj.Add( constraints.Rows[i][16].ToString() );
						break;
					default:
						throw(new Exception( "Diese Funktion kann nur für MSSQL, MySQL und Access Datenbanken ausgeführt werden !" ));
				}

				return( returnObj );
			}
			catch( Exception e )
			{
				throw(e);
			}
		}

		/// <summary>
		/// Returns a table with TABLE_NAME, INDEX_NAME and COLUMN_NAME, one row per indexed column.
		/// MySQL reads INFORMATION_SCHEMA.STATISTICS for the table in the current database, SQL
		/// Server and Azure read the sys catalog views, and Access reads the OLE DB Indexes rowset.
		/// The SQL Server query leaves out primary keys, unique indexes, unique constraints and
		/// system tables, while the MySQL and Access branches apply no such filter.
		/// </summary>
		public static DataTable GetTableIndexes( IDbConnection connection, IDbTransaction transaction, string Tablename )
		{
			DataTable returnObj = new DataTable();
			string query = "";
			
			try
			{
				DataHandler.SupportedDatabases database = SDDBConnection.GetDatabaseFromConnection( connection );
				switch( database )
				{
					case DataHandler.SupportedDatabases.MySQL:
						query = "SELECT TABLE_NAME, INDEX_NAME, COLUMN_NAME FROM INFORMATION_SCHEMA.STATISTICS " +
								"WHERE TABLE_NAME = " + ParameterMarker( connection, 0 ) + " AND TABLE_SCHEMA = " + ParameterMarker( connection, 1 );
						using( DataSet tmpSet = new DataSet( "tmpSet" ) )
						{
							GetParameterAdapter( connection, transaction, query, Tablename, connection.Database ).Fill(tmpSet);
							returnObj = tmpSet.Tables[0].Copy();
						}
						break;
					case DataHandler.SupportedDatabases.MSSQL:
					case DataHandler.SupportedDatabases.SQLAzure:
						// Rows are ordered by table, index name and index id, then key columns
						// before included ones and key columns in key order, so the columns of one
						// index come together.
						query = "SELECT TABLE_NAME = t.name, INDEX_NAME = ind.name, COLUMN_NAME = col.name " +
								"FROM sys.indexes ind INNER JOIN sys.index_columns ic ON  ind.object_id = ic.object_id and ind.index_id = ic.index_id INNER JOIN sys.columns col ON ic.object_id = col.object_id and ic.column_id = col.column_id " +
								"INNER JOIN sys.tables t ON ind.object_id = t.object_id WHERE ind.is_primary_key = 0 AND ind.is_unique = 0 AND ind.is_unique_constraint = 0 AND t.is_ms_shipped = 0 " +
								"AND t.name = " + ParameterMarker( connection, 0 ) + " ORDER BY t.name, ind.name, ind.index_id, ic.is_included_column, ic.key_ordinal";
						using( DataSet tmpSet = new DataSet( "tmpSet" ) )
						{
							GetParameterAdapter( connection, transaction, query, Tablename ).Fill(tmpSet);
							returnObj = tmpSet.Tables[0].Copy();
						}
						break;
					case DataHandler.SupportedDatabases.Access:
						// Three null restrictions fetch the indexes of every table, which are then
						// filtered in memory with DataTable.Select; the connection must be an open
						// OleDbConnection.
						DataTable indexes = ((OleDbConnection)connection).GetOleDbSchemaTable(OleDbSchemaGuid.Indexes, new object[3]);

						returnObj.Columns.Add( "TABLE_NAME", typeof(string) );
						returnObj.Columns.Add( "INDEX_NAME", typeof(string) );
						returnObj.Columns.Add( "COLUMN_NAME", typeof(string) );
						
						// Single quotes in the name are doubled for the Select filter syntax, so
						// a'b becomes TABLE_NAME='a''b'.
						foreach( DataRow row in indexes.Select("TABLE_NAME='" + DataHandler.CString( Tablename ).Replace( "'", "''" ) + "'") )
							returnObj.Rows.Add( new object[]{row["TABLE_NAME"], row["INDEX_NAME"], row["COLUMN_NAME"]} );
						break;
					default:
						throw(new Exception( "Diese Funktion kann nur für MSSQL, MySQL und Access Datenbanken ausgeführt werden !" ));
				}

				return( returnObj );
			}
			catch( Exception e )
			{
				throw(e);
			}
		}

		/// <summary>
		/// Overload without a transaction, so it can read column defaults from the database when
		/// assignDefaultValues is set.
		/// </summary>
		public static DataTable GetSchema( IDbConnection connection, string Tablename, bool assignDefaultValues )
		{
			return( GetSchema( connection, Tablename, null, assignDefaultValues ) );
		}

		/// <summary>
		/// Returns an empty DataTable whose columns carry the table's schema from FillSchema.
		/// Non-auto-increment numeric and boolean columns also get default values, and when
		/// defaults are read so do non-unique string columns. The command is disposed in every
		/// case, and exceptions are rethrown.
		/// </summary>
		public static DataTable GetSchema( IDbConnection connection, string Tablename, IDbTransaction transaction, bool assignDefaultValues )
		{
			IDbCommand cmd = null;

			try
			{
				// The name is quoted for the detected engine, and the always-false WHERE 1=2 makes
				// the server return no rows while still describing the columns.
				string selectcommand = "SELECT * FROM " + QuoteIdentifier( connection, Tablename ) + " WHERE 1=2";
				DataSet returnSet = new DataSet( Tablename );
				DataTable returnObj = new DataTable( Tablename );
				DataTable defaultsTable = null;

				cmd = connection.CreateCommand();
				// A null transaction is allowed; a given one must belong to this connection.
				cmd.Transaction = transaction;
				cmd.CommandText = selectcommand;

				// Each branch wraps the command in the provider's adapter; a connection of no
				// recognized type matches no case and leaves the empty table without columns.
				DBConnectionType conType = SDDBConnection.GetConnectionType( connection );
				switch( conType )
				{
					case DBConnectionType.ConnectionTypeOLEDB:
						using( OleDbDataAdapter adapter = new OleDbDataAdapter( (OleDbCommand)cmd ) )
						{
							adapter.FillSchema( returnSet, SchemaType.Source, Tablename );
						}
						// FillSchema adds one table to the new DataSet, so index 0 is that table.
						returnObj = returnSet.Tables[0];
						break;
					case DBConnectionType.ConnectionTypeODBC:
						using( OdbcDataAdapter adapter = new OdbcDataAdapter( (OdbcCommand)cmd ) )
						{
							adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
							adapter.FillSchema( returnSet, SchemaType.Source, Tablename );
						}
						returnObj = returnSet.Tables[0];
						break;
					case DBConnectionType.ConnectionTypeSQLNative:
						using( SqlDataAdapter adapter = new SqlDataAdapter( (SqlCommand)cmd ) )
						{
							adapter.FillSchema( returnSet, SchemaType.Source, Tablename );
						}
						returnObj = returnSet.Tables[0];
						break;
					case DBConnectionType.ConnectionTypeMySQL:
						using( MySqlDataAdapter adapter = new MySqlDataAdapter( (MySqlCommand)cmd ) )
						{
							adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
							// SchemaType.Mapped applies the adapter's table and column mappings;
							// this new adapter has none, so the names stay as the source gives
							// them.
							adapter.FillSchema( returnSet, SchemaType.Mapped, Tablename );
						}
						returnObj = returnSet.Tables[0];
						break;
					case DBConnectionType.ConnectionTypeOracle:
						using( OracleDataAdapter adapter = new OracleDataAdapter( (OracleCommand)cmd ) )
						{
							adapter.FillSchema( returnSet, SchemaType.Source, Tablename );
						}
						returnObj = returnSet.Tables[0];
						break;
				}

				// Defaults are read with GetSchema on the connection, which takes no transaction.
				// For that reason this step is skipped whenever a transaction is given, and on
				// Oracle, whose column schema holds no default values.
				if( assignDefaultValues && transaction == null && conType != DBConnectionType.ConnectionTypeOracle )
					defaultsTable = GetTableSchema( connection, Tablename );
				
				// Die Defaultwerte aus der Defaultspalte in die Spalten mit übernehmen.
				if( defaultsTable != null )
				{
					// Walks the metadata rows from GetTableSchema and matches them to schema
					// columns by COLUMN_NAME; rows whose column is not in the result are skipped.
					for( int i=0; i<defaultsTable.Rows.Count; i++ )  
					{
						string ColumnName = DataHandler.CString(defaultsTable.Rows[i]["COLUMN_NAME"]);
						// ODBC metadata names the default column COLUMN_DEF, while the other
						// providers here use COLUMN_DEFAULT.
						string defaultColumn = conType == DBConnectionType.ConnectionTypeODBC ? "COLUMN_DEF" : "COLUMN_DEFAULT";
						DataColumn returnCol = returnObj.Columns[ColumnName];
						if( returnCol == null )
							continue;
						
						// Non-auto-increment numeric and boolean columns take the stripped default
						// when CDouble turns it into a number above zero, and 0 otherwise. For
						// example "((5))" is stripped to "5", which becomes the default if CDouble
						// yields a value above zero.
						if( DataHandler.IsNumericType( returnCol.DataType ) ||
							returnCol.DataType == typeof( bool ) )
						{
							if( !returnCol.AutoIncrement )
							{ 
								object defaultVal = SDDBConnection.StripValue( defaultsTable.Rows[i][defaultColumn] );
								if( DataHandler.CDouble( defaultVal ) > 0 )
									returnCol.DefaultValue = DataHandler.CDouble( defaultVal );
								else
									returnCol.DefaultValue = 0;
							}
						}
						else if( returnCol.DataType == typeof( string ) &&
								!returnCol.Unique )
						{
							// Non-unique string columns take the stripped text as default, so a
							// default of ('n/a') becomes n/a.
							returnCol.DefaultValue = SDDBConnection.StripValue( defaultsTable.Rows[i][defaultColumn] );
							// For MySQL string columns whose MaxLength is set, the length is
							// replaced by CHARACTER_MAXIMUM_LENGTH from the metadata.
							if( conType == DBConnectionType.ConnectionTypeMySQL &&
								returnCol.MaxLength != -1 )
							{
								returnCol.MaxLength = DataHandler.CInt( defaultsTable.Rows[i]["CHARACTER_MAXIMUM_LENGTH"] );
							}
						}
					}
				}
				else
				{
					// Alle Spalten ohne Autoincrement auf Minimum setzen
					foreach( DataColumn col in returnObj.Columns )
					{
						// When no defaults were read, non-auto-increment numeric and boolean
						// columns default to 0, so new rows start with 0 instead of DBNull in
						// those columns.
						if( DataHandler.IsNumericType( col.DataType ) ||
							col.DataType == typeof( bool ) )
						{
							if( !col.AutoIncrement )
								col.DefaultValue = 0;
						}
					}
				}

				return( returnObj );
			}
			catch( Exception e )
			{
				throw(e);
			}
			finally
			{
				// cmd stays null if the failure happened before CreateCommand returned.
				if( cmd != null )
					cmd.Dispose();
			}
		}

		/// <summary>
		/// The restrictions are catalog, schema, table and column (owner, table and column on
		/// Oracle). Only the table is set, so
		/// equally named tables in several schemas all appear. Returns null for ConnectionTypeNone.
		/// </summary>
		public static DataTable GetTableSchema( IDbConnection connection, string Tablename )
		{
			SDDBConnection.DBConnectionType conType = SDDBConnection.GetConnectionType( connection );
			DataTable returnObj = null;

			string[] restrictions = new string[]{null, null, Tablename, null};
			
			switch( conType )
			{
				case DBConnectionType.ConnectionTypeOLEDB:
					returnObj = ((OleDbConnection)connection).GetSchema( "Columns", restrictions );
					break;
				case DBConnectionType.ConnectionTypeODBC:
					returnObj = ((OdbcConnection)connection).GetSchema( "Columns", restrictions );
					break;
				case DBConnectionType.ConnectionTypeSQLNative:
					returnObj = ((SqlConnection)connection).GetSchema( "Columns", restrictions );
					break;
				case DBConnectionType.ConnectionTypeMySQL:
					returnObj = ((MySqlConnection)connection).GetSchema( "Columns", restrictions );
					break;
				case DBConnectionType.ConnectionTypeOracle:
					returnObj = ((OracleConnection)connection).GetSchema( "Columns", new string[]{null, Tablename, null} );
					break;
			}
			
			return( returnObj );
		}

		/// <summary>
		/// Lists tables through each provider's metadata collection, so the result columns differ
		/// by provider; ConnectionTypeNone returns null. The connection must be open for these
		/// metadata calls.
		/// </summary>
		public static DataTable GetAllTables( IDbConnection connection )
		{
			SDDBConnection.DBConnectionType conType = SDDBConnection.GetConnectionType( connection );
			DataTable returnObj = null;
			
			switch( conType )
			{
				case DBConnectionType.ConnectionTypeOLEDB:
					// Four null restrictions fetch every entry of the Tables rowset whatever its
					// TABLE_TYPE, so views and system tables appear alongside tables.
					returnObj = ((OleDbConnection)connection).GetOleDbSchemaTable( OleDbSchemaGuid.Tables, new object[]{null, null, null, null} );
					break;
				case DBConnectionType.ConnectionTypeODBC:
					returnObj = ((OdbcConnection)connection).GetSchema( OdbcMetaDataCollectionNames.Tables );
					break;
				case DBConnectionType.ConnectionTypeSQLNative:
					returnObj = ((SqlConnection)connection).GetSchema( "Tables" );
					break;
				case DBConnectionType.ConnectionTypeMySQL:
					returnObj = ((MySqlConnection)connection).GetSchema( "Tables" );
					break;
				case DBConnectionType.ConnectionTypeOracle:
					returnObj = ((OracleConnection)connection).GetSchema( "Tables" );
					break;
			}
			
			return( returnObj );
		}

		/// <summary>
		/// Same as GetAllTables but for views; ConnectionTypeNone returns null.
		/// </summary>
		public static DataTable GetAllViews( IDbConnection connection )
		{
			SDDBConnection.DBConnectionType conType = SDDBConnection.GetConnectionType( connection );
			DataTable returnObj = null;
			
			switch( conType )
			{
				case DBConnectionType.ConnectionTypeOLEDB:
					// The fourth restriction, TABLE_TYPE, is set to "VIEW", so the same Tables
					// rowset yields views only.
					returnObj = ((OleDbConnection)connection).GetOleDbSchemaTable( OleDbSchemaGuid.Tables, new object[]{null, null, null, "VIEW"} );
					break;
				case DBConnectionType.ConnectionTypeODBC:
					returnObj = ((OdbcConnection)connection).GetSchema( OdbcMetaDataCollectionNames.Views );
					break;
				case DBConnectionType.ConnectionTypeSQLNative:
					returnObj = ((SqlConnection)connection).GetSchema( "Views" );
					break;
				case DBConnectionType.ConnectionTypeMySQL:
					returnObj = ((MySqlConnection)connection).GetSchema( "Views" );
					break;
				case DBConnectionType.ConnectionTypeOracle:
					returnObj = ((OracleConnection)connection).GetSchema( "Views" );
					break;
			}
			
			return( returnObj );
		}

		#endregion SchemaAndTableFunctions

		#region Static Functions

		/// <summary>
		/// Builds the connection without checking whether the provider is available.
		/// </summary>
		static public IDbConnection GetConnection( string connection, DBConnectionType conType )
		{
			return( GetConnection( connection, conType, false ) );
		}

		/// <summary>
		/// Returns an unopened provider connection, or null when conType is ConnectionTypeNone or
		/// unrecognized, or when checkAvailable is set and IsProviderAvailable reports false.
		/// </summary>
		static public IDbConnection GetConnection( string connection, DBConnectionType conType, bool checkAvailable )
		{
			IDbConnection returnObj = null;
			bool isAvailable = false;
			if( checkAvailable )
				isAvailable = IsProviderAvailable( connection, conType );
			else
				isAvailable = true;
			
			if( isAvailable )
			{
				switch( conType )
				{
					case DBConnectionType.ConnectionTypeNone:
						break;
					case DBConnectionType.ConnectionTypeOLEDB:
						returnObj = GetOleDbConnection( connection );
						break;
					case DBConnectionType.ConnectionTypeODBC:
						returnObj = GetOdbcConnection( connection );
						break;
					case DBConnectionType.ConnectionTypeSQLNative:
						returnObj = GetMsSqlConnection( connection );
						break;
					case DBConnectionType.ConnectionTypeMySQL:
						returnObj = GetMySqlConnection( connection );
						break;
					case DBConnectionType.ConnectionTypeOracle:
						returnObj = GetOracleConnection( connection );
						break;
					default:
						break;
				}
			}

			return( returnObj );
		}

		/// <summary>
		/// Reads the provider from the adapter's class name; an adapter of an unknown class is left
		/// unchanged.
		/// </summary>
		static public void SetAdapterTimeout( IDataAdapter adapter, int timeout )
		{
			SetAdapterTimeout( adapter, timeout, SDDBConnection.GetConnectionType( adapter ) );
		}

		/// <summary>
		/// Sets the timeout, in seconds, on the select command only, leaving insert, update and
		/// delete commands as they are; conType must match the adapter's class or the cast throws.
		/// </summary>
		static public void SetAdapterTimeout( IDataAdapter adapter, int timeout, DBConnectionType conType )
		{
			switch( conType )
			{
				case DBConnectionType.ConnectionTypeOLEDB:
					OleDbDataAdapter oleDA = (OleDbDataAdapter)adapter;
					if( oleDA.SelectCommand != null )
						oleDA.SelectCommand.CommandTimeout = timeout;
					break;
				case DBConnectionType.ConnectionTypeODBC:
					OdbcDataAdapter odbcDA = (OdbcDataAdapter)adapter;
					if( odbcDA.SelectCommand != null )
						odbcDA.SelectCommand.CommandTimeout = timeout;
					break;
				case DBConnectionType.ConnectionTypeSQLNative:
					SqlDataAdapter SqlDA = (SqlDataAdapter)adapter;
					if( SqlDA.SelectCommand != null )
						SqlDA.SelectCommand.CommandTimeout = timeout;
					break;
				case DBConnectionType.ConnectionTypeMySQL:
					MySqlDataAdapter MySqlDA = (MySqlDataAdapter)adapter;
					if( MySqlDA.SelectCommand != null )
						MySqlDA.SelectCommand.CommandTimeout = timeout;
					break;
				case DBConnectionType.ConnectionTypeOracle:
					OracleDataAdapter oracleDA = (OracleDataAdapter)adapter;
					if( oracleDA.SelectCommand != null )
						oracleDA.SelectCommand.CommandTimeout = timeout;
					break;
			}
		}

		/// <summary>
		/// Public entry points read the provider from the connection's class, so callers pass no
		/// type; an unrecognized connection yields null.
		/// </summary>
		static public IDataAdapter GetAdapter( IDbConnection connection, IDbTransaction transaction, string selectcommand )
		{
			return( GetAdapter( connection, transaction, selectcommand, SDDBConnection.GetConnectionType( connection ) ) );
		}

		static public IDataAdapter GetAdapter( IDbConnection connection, string selectcommand )
		{
			return( GetAdapter( connection, selectcommand, SDDBConnection.GetConnectionType( connection ) ) );
		}

		/// <summary>
		/// The type comes from the command's Connection; a command without a connection gives
		/// ConnectionTypeNone and a null adapter.
		/// </summary>
		static public IDataAdapter GetAdapter( IDbCommand selectcommand )
		{
			return( GetAdapter( selectcommand, SDDBConnection.GetConnectionType( selectcommand.Connection ) ) );
		}

		/// <summary>
		/// CreateParameter produces the provider's own parameter class, so one call works for each
		/// provider; parameters are appended, so the order of calls sets the positional order that
		/// OLE DB and ODBC use.
		/// </summary>
		static public void AddParameter( IDbCommand command, string name, DbType type, object value )
		{
			IDbDataParameter param = command.CreateParameter();
			param.ParameterName = name;
			param.DbType = type;
			param.Value = value;

			command.Parameters.Add( param );
		}
		
		/// <summary>
		/// Returns the connection's DataSource only for some engines. Through OLE DB the engine
		/// must read as SQL Server, MySQL, Oracle or Paradox; through ODBC, Azure is allowed as
		/// well. Native SqlClient, MySQL and Oracle connections return it in every case. Otherwise,
		/// including Access, the result is an empty string.
		/// </summary>
		static public string GetServerName( IDbConnection connection )
		{
			string returnObj = "";
			
			DBConnectionType conType = SDDBConnection.GetConnectionType( connection );
			DataHandler.SupportedDatabases database = SDDBConnection.GetDatabaseFromConnection( connection );
			switch( conType )
			{
				case DBConnectionType.ConnectionTypeOLEDB:
					if( database == DataHandler.SupportedDatabases.MSSQL ||
						database == DataHandler.SupportedDatabases.MySQL ||
						database == DataHandler.SupportedDatabases.Oracle ||
						database == DataHandler.SupportedDatabases.Paradox )
					{
						returnObj = ((OleDbConnection)connection).DataSource;
					}
					break;
				case DBConnectionType.ConnectionTypeODBC:
					if( database == DataHandler.SupportedDatabases.MSSQL ||
						database == DataHandler.SupportedDatabases.MySQL ||
						database == DataHandler.SupportedDatabases.SQLAzure ||
						database == DataHandler.SupportedDatabases.Oracle ||
						database == DataHandler.SupportedDatabases.Paradox )
					{
						returnObj = ((OdbcConnection)connection).DataSource;
					}
					break;
				case DBConnectionType.ConnectionTypeSQLNative:
					returnObj = ((SqlConnection)connection).DataSource;
					break;
				case DBConnectionType.ConnectionTypeMySQL:
					returnObj = ((MySqlConnection)connection).DataSource;
					break;
				case DBConnectionType.ConnectionTypeOracle:
					returnObj = ((OracleConnection)connection).DataSource;
					break;
			}
			
			return( returnObj );
		}
		
		/// <summary>
		/// Returns the DataSource of an OLE DB or ODBC connection whose engine reads as Access,
		/// else an empty string; since Access is also the fallback of GetDatabaseFromConnection,
		/// OLE DB and ODBC strings with none of the recognized markers are handled the same way.
		/// </summary>
		static public string GetAccessPath( IDbConnection connection )
		{
			string returnObj = "";
			
			DBConnectionType conType = SDDBConnection.GetConnectionType( connection );
			DataHandler.SupportedDatabases database = SDDBConnection.GetDatabaseFromConnection( connection );
			switch( conType )
			{
				case DBConnectionType.ConnectionTypeOLEDB:
					if( database == DataHandler.SupportedDatabases.Access )
						returnObj = ((OleDbConnection)connection).DataSource;
					break;
				case DBConnectionType.ConnectionTypeODBC:
					if( database == DataHandler.SupportedDatabases.Access )
						returnObj = ((OdbcConnection)connection).DataSource;
					break;
			}
			
			return( returnObj );
		}

		/// <summary>
		/// Routes to the provider-specific check; ConnectionTypeNone and unknown values report
		/// false.
		/// </summary>
		static public bool IsProviderAvailable( string connection, DBConnectionType conType )
		{
			bool isAvailable = false;

			switch( conType )
			{
				case DBConnectionType.ConnectionTypeOLEDB:
					isAvailable = IsOleProviderAvailable( connection );
					break;
				case DBConnectionType.ConnectionTypeODBC:
					isAvailable = IsOdbcProviderAvailable( connection );
					break;
				case DBConnectionType.ConnectionTypeSQLNative:
					isAvailable = IsSQLProviderAvailable( connection );
					break;
				case DBConnectionType.ConnectionTypeMySQL:
					isAvailable = IsMySQLProviderAvailable( connection );
					break;
				case DBConnectionType.ConnectionTypeOracle:
					isAvailable = IsOracleProviderAvailable( connection );
					break;
				case DBConnectionType.ConnectionTypeNone:
					break;
				default:
					break;
			}

			return( isAvailable );
		}

		#region Connectionstring Builder

		/// <summary>
		/// Gives the key names of the connection-string template for a provider and engine pair.
		/// Unsupported pairs and ConnectionTypeNone return null. The Oracle client type ignores the
		/// engine, and the MySQL client type accepts only the MySQL engine.
		/// </summary>
		static public List<string> GetConnectionStringKeys( DBConnectionType conType, DataHandler.SupportedDatabases database )
		{
			List<string> ConnectionStringKeys = new List<string>();
			
			switch( conType )
			{
				case DBConnectionType.ConnectionTypeNone:
					ConnectionStringKeys = null;
					break;
				case DBConnectionType.ConnectionTypeOLEDB:
					switch( database )
					{
						case DataHandler.SupportedDatabases.Access:
							ConnectionStringKeys.Add( "Provider" );
							ConnectionStringKeys.Add( "Data Source" );
							ConnectionStringKeys.Add( "User Id" );
							ConnectionStringKeys.Add( "Password" );
							ConnectionStringKeys.Add( "Persist Security Info" );
							break;
						case DataHandler.SupportedDatabases.MSSQL:
							ConnectionStringKeys.Add( "Provider" );
							ConnectionStringKeys.Add( "Data Source" );
							ConnectionStringKeys.Add( "Initial Catalog" );
							ConnectionStringKeys.Add( "User Id" );
							ConnectionStringKeys.Add( "Password" );
							break;
						case DataHandler.SupportedDatabases.MySQL:
							ConnectionStringKeys.Add( "Provider" );
							ConnectionStringKeys.Add( "Location" );
							ConnectionStringKeys.Add( "Data Source" );
							ConnectionStringKeys.Add( "User Id" );
							ConnectionStringKeys.Add( "Password" );
							break;
						case DataHandler.SupportedDatabases.Oracle:
							ConnectionStringKeys.Add( "Provider" );
							ConnectionStringKeys.Add( "Data Source" );
							ConnectionStringKeys.Add( "User Id" );
							ConnectionStringKeys.Add( "Password" );
							ConnectionStringKeys.Add( "OLEDB.NET" );
							break;
						case DataHandler.SupportedDatabases.Paradox:
							ConnectionStringKeys.Add( "Provider" );
							ConnectionStringKeys.Add( "Location" );
							ConnectionStringKeys.Add( "Data Source" );
							ConnectionStringKeys.Add( "User Id" );
							ConnectionStringKeys.Add( "Password" );
							break;
						default:
							ConnectionStringKeys = null;
							break;
					}
					
					break;
				case DBConnectionType.ConnectionTypeODBC:
					switch( database )
					{
						case DataHandler.SupportedDatabases.Access:
							ConnectionStringKeys.Add( "Driver" );
							ConnectionStringKeys.Add( "Dbq" );
							ConnectionStringKeys.Add( "Uid" );
							ConnectionStringKeys.Add( "Pwd" );
							break;
						case DataHandler.SupportedDatabases.MSSQL:
						case DataHandler.SupportedDatabases.SQLAzure:
							ConnectionStringKeys.Add( "Driver" );
							ConnectionStringKeys.Add( "Server" );
							ConnectionStringKeys.Add( "Database" );
							ConnectionStringKeys.Add( "Uid" );
							ConnectionStringKeys.Add( "Pwd" );
							break;
						case DataHandler.SupportedDatabases.MySQL:
							ConnectionStringKeys.Add( "Driver" );
							ConnectionStringKeys.Add( "Server" );
							ConnectionStringKeys.Add( "Database" );
							ConnectionStringKeys.Add( "Port" );
							ConnectionStringKeys.Add( "Uid" );
							ConnectionStringKeys.Add( "Pwd" );
							ConnectionStringKeys.Add( "Option" );
							break;
						case DataHandler.SupportedDatabases.Oracle:
							ConnectionStringKeys.Add( "Driver" );
							ConnectionStringKeys.Add( "Server" );
							ConnectionStringKeys.Add( "Dbq" );
							ConnectionStringKeys.Add( "Uid" );
							ConnectionStringKeys.Add( "Pwd" );
							break;
						case DataHandler.SupportedDatabases.Paradox:
							ConnectionStringKeys.Add( "Driver" );
							ConnectionStringKeys.Add( "Server" );
							ConnectionStringKeys.Add( "Port" );
							ConnectionStringKeys.Add( "Database" );
							ConnectionStringKeys.Add( "Uid" );
							ConnectionStringKeys.Add( "Pwd" );
							break;
						default:
							ConnectionStringKeys = null;
							break;
					}
					break;
				case DBConnectionType.ConnectionTypeSQLNative:
					switch( database )
					{
						case DataHandler.SupportedDatabases.MSSQL:
							ConnectionStringKeys.Add( "Data Source" );
							ConnectionStringKeys.Add( "Initial Catalog" );
							ConnectionStringKeys.Add( "User Id" );
							ConnectionStringKeys.Add( "Password" );
							break;
						case DataHandler.SupportedDatabases.SQLAzure:
							ConnectionStringKeys.Add( "Server" );
							ConnectionStringKeys.Add( "Database" );
							ConnectionStringKeys.Add( "User Id" );
							ConnectionStringKeys.Add( "Password" );
							ConnectionStringKeys.Add( "Trusted_Connection" );
							ConnectionStringKeys.Add( "Encrypt" );
							ConnectionStringKeys.Add( "MultipleActiveResultSets" );
							break;
						default:
							ConnectionStringKeys = null;
							break;
					}
					break;
				case DBConnectionType.ConnectionTypeMySQL:
					if( database == DataHandler.SupportedDatabases.MySQL )
					{
						ConnectionStringKeys.Add( "Server" );
						ConnectionStringKeys.Add( "Port" );
						ConnectionStringKeys.Add( "Database" );
						ConnectionStringKeys.Add( "Uid" );
						ConnectionStringKeys.Add( "Pwd" );
					}
					else
						ConnectionStringKeys = null;
						break;
				case DBConnectionType.ConnectionTypeOracle:
					ConnectionStringKeys.Add( "Data Source" );
					ConnectionStringKeys.Add( "User Id" );
					ConnectionStringKeys.Add( "Password" );
					ConnectionStringKeys.Add( "Integrated Security" );
					break;
				default:
					ConnectionStringKeys = null;
					break;
			}

			return( ConnectionStringKeys );
		}

		/// <summary>
		/// Produces a builder whose value for each key is the key between '#' signs, such as
		/// "#Server#" for Server, which GetConnectionString later replaces as text; returns null
		/// for unsupported pairs.
		/// </summary>
		static public DbConnectionStringBuilder GetDefaultConnectionStringBuilder( DBConnectionType conType, DataHandler.SupportedDatabases database )
		{
			DbConnectionStringBuilder con = null;
			List<string> ConnectionStringKeys = GetConnectionStringKeys( conType, database );

			if( ConnectionStringKeys != null )
			{
				// ODBC templates use ODBC quoting rules, which matter for values in braces; the
				// others use the generic rules.
				if( conType == DBConnectionType.ConnectionTypeODBC )
					con = new DbConnectionStringBuilder( true );
				else
					con = new DbConnectionStringBuilder( false );

				foreach( string key in ConnectionStringKeys )
					con.Add( key, "#" + key + "#" );

				return( con );
			}
			
			return( null );
		}

		/// <summary>
		/// The template as text, or an empty string for unsupported pairs.
		/// </summary>
		static public string GetDefaultConnectionString( DBConnectionType conType, DataHandler.SupportedDatabases database )
		{
			string returnObj = "";
			
			DbConnectionStringBuilder con = GetDefaultConnectionStringBuilder( conType, database );
			if( con != null )
				returnObj = con.ConnectionString;

			return( returnObj );
		}

		/// <summary>
		/// The driver and engine pair must be supported, because the template from
		/// GetDefaultConnectionStringBuilder is used without a null check. User and password are
		/// quoted by the connection string rules; other values are inserted as raw text, so a
		/// value containing ';' changes the meaning of the string.
		/// </summary>
		static public string GetConnectionString( DBConnectionType conType, DataHandler.SupportedDatabases database, string sDataSource, string sDataBase="", string sUser="", string sPassword="", string sPort="", string sDriverOrProvider="" )
		{
			DbConnectionStringBuilder defaultcon = GetDefaultConnectionStringBuilder( conType, database );
			// Without a user name a SQL Server template switches to Windows authentication: the
			// User Id and Password keys are removed and Integrated Security=SSPI is added. Only
			// those two keys are removed, so an ODBC template keeps Uid and Pwd.
			if( database == DataHandler.SupportedDatabases.MSSQL && string.IsNullOrEmpty(sUser) ) 
			{
				defaultcon.Remove( "User Id" );
				defaultcon.Remove( "Password" );
				defaultcon.Add("Integrated Security", "SSPI");
			}

			// From here on the work is plain text replacement on this string.
			string connectionstring = defaultcon.ConnectionString;

			// SQL Server takes the port after a comma in the server value, so "srv" with port
			// "1433" becomes "srv,1433".
			if( database == DataHandler.SupportedDatabases.MSSQL && !string.IsNullOrEmpty( sPort ) )
				sDataSource = sDataSource + "," + sPort;

			// Only user and password are quoted, with ODBC rules for ODBC strings, so a password
			// such as pa;ss is written in quotes or braces and stays one value.
			bool useOdbcRules = conType == DBConnectionType.ConnectionTypeODBC;
			sUser = QuoteConnectionValue( sUser, useOdbcRules );
			sPassword = QuoteConnectionValue( sPassword, useOdbcRules );

			// Each placeholder is replaced by its argument: Data Source and Server take
			// sDataSource; Initial Catalog, Database and Dbq take sDataBase; Driver and Provider
			// take sDriverOrProvider. Template keys with no replacement here, such as Location,
			// Option, Encrypt or Persist Security Info, keep their "#Key#" text in the result.
			return( connectionstring.Replace( "#Data Source#", sDataSource ).Replace( "#Server#", sDataSource ).Replace( "#Initial Catalog#", sDataBase ).Replace( "#Database#", sDataBase ).Replace( "#Dbq#", sDataBase ).Replace( "#Uid#", sUser ).Replace( "#User Id#", sUser ).Replace( "#Pwd#", sPassword ).Replace( "#Password#", sPassword ).Replace( "#Port#", sPort ).Replace( "#Driver#", sDriverOrProvider ).Replace( "#Provider#", sDriverOrProvider ) );
		}

		/// <summary>
		/// Maps free text to an engine by checking whether the lower-cased text contains each enum
		/// name. When several names occur, the one later in the enum's declaration order wins, and
		/// text that matches none gives Access. sDatabase must not be null.
		/// </summary>
		static public DataHandler.SupportedDatabases GetDatabaseFromString( string sDatabase )
		{
			// Gibt die SupportedDatabase aus dem String zurück
			DataHandler.SupportedDatabases returnObj = DataHandler.SupportedDatabases.Access;
			
			string[] enums = Enum.GetNames( typeof( DataHandler.SupportedDatabases ) );
			
			foreach( string enumItem in enums ) 
			{
				if( sDatabase.ToLower().Contains( enumItem.ToLower() ) )
					returnObj = (DataHandler.SupportedDatabases)Enum.Parse( typeof( DataHandler.SupportedDatabases ), enumItem, true );
			}

			return( returnObj );
		}

		/// <summary>
		/// Reads the engine from a connection: the client class name picks the branch, and for OLE
		/// DB, ODBC and SqlClient, substrings of the connection string refine it. A null connection
		/// or an unmatched string gives Access.
		/// </summary>
		static public DataHandler.SupportedDatabases GetDatabaseFromConnection( IDbConnection con )
		{
			// Gibt die SupportedDatabase aus der übergebenen Connection zurück
			DataHandler.SupportedDatabases returnObj = DataHandler.SupportedDatabases.Access;
			
			if( con != null ) 
			{
				// The switch compares only the short class name, so a class of the same name from
				// another namespace is treated alike.
				switch( con.GetType().Name )
				{
					case "OleDbConnection":
						OleDbConnection oledb = (OleDbConnection)con;
						// The checks run in order and each match overwrites the previous one, so
						// the last matching marker decides: SQLOLEDB and SQLNCLI10 give MSSQL,
						// MSDAORA and OraOLEDB give Oracle, and MySQLProv gives MySQL.
						if( oledb.ConnectionString.ToUpper().IndexOf( "SQLOLEDB" ) != -1 )
							returnObj = DataHandler.SupportedDatabases.MSSQL;
						if( oledb.ConnectionString.ToUpper().IndexOf( "SQLNCLI10" ) != -1 )
							returnObj = DataHandler.SupportedDatabases.MSSQL;
						if( oledb.ConnectionString.ToLower().IndexOf("msdaora") != -1 )
							returnObj = DataHandler.SupportedDatabases.Oracle;
						if( oledb.ConnectionString.ToUpper().IndexOf( "ORAOLEDB" ) != -1 )
							returnObj = DataHandler.SupportedDatabases.Oracle;
						if( oledb.ConnectionString.ToUpper().IndexOf( "MYSQLPROV" ) != -1 )
							returnObj = DataHandler.SupportedDatabases.MySQL; 
						break;
					case "OdbcConnection":
						OdbcConnection odbcCon = (OdbcConnection)con;
						// ODBC strings are matched the same way on driver or server text; a string
						// containing DATABASE.WINDOWS.NET reads as Azure unless a later ORACLE or
						// MYSQL match overrides it.
						if( odbcCon.ConnectionString.ToUpper().IndexOf("SQL SERVER NATIVE CLIENT") != -1 )
							returnObj = DataHandler.SupportedDatabases.MSSQL;
						if( odbcCon.ConnectionString.ToUpper().IndexOf("SQL NATIVE CLIENT") != -1 )
							returnObj = DataHandler.SupportedDatabases.MSSQL;
						if( odbcCon.ConnectionString.ToUpper().IndexOf( "DATABASE.WINDOWS.NET" ) != -1 )
							returnObj = DataHandler.SupportedDatabases.SQLAzure;
						if( odbcCon.ConnectionString.ToUpper().IndexOf( "ORACLE" ) != -1 )
							returnObj = DataHandler.SupportedDatabases.Oracle;
						if( odbcCon.ConnectionString.ToUpper().IndexOf( "MYSQL" ) != -1 )
							returnObj = DataHandler.SupportedDatabases.MySQL;
						break;
					case "SqlConnection":
						// Bis auf AZURE ist das hier immer MSSQL... deshalb kein Zusätzlicher Check
						if( ((SqlConnection)con).ConnectionString.ToUpper().IndexOf( "DATABASE.WINDOWS.NET" ) != -1 ) 
							returnObj = DataHandler.SupportedDatabases.SQLAzure;
						else
							returnObj = DataHandler.SupportedDatabases.MSSQL;
						break;
					case "MySqlConnection":
						returnObj = DataHandler.SupportedDatabases.MySQL;
						break;
					case "OracleConnection":
						returnObj = DataHandler.SupportedDatabases.Oracle;
						break;
				}
			}

			return( returnObj );
		}

		/// <summary>
		/// Maps a connection to its provider type by the short class name; null or any other class
		/// gives ConnectionTypeNone.
		/// </summary>
		static public DBConnectionType GetConnectionType( IDbConnection con )
		{
			// Gibt den ConnectionType aus der übergebenen Connection zurück
			DBConnectionType returnObj = DBConnectionType.ConnectionTypeNone;
			
			if( con != null ) 
			{
				switch( con.GetType().Name )
				{
					case "OleDbConnection":
						returnObj = DBConnectionType.ConnectionTypeOLEDB;
						break;
					case "OdbcConnection":
						returnObj = DBConnectionType.ConnectionTypeODBC;
						break;
					case "SqlConnection":
						returnObj = DBConnectionType.ConnectionTypeSQLNative;
						break;
					case "MySqlConnection":
						returnObj = DBConnectionType.ConnectionTypeMySQL;
						break;
					case "OracleConnection":
						returnObj = DBConnectionType.ConnectionTypeOracle;
						break;
				}
			}
			
			return( returnObj );
		}

		/// <summary>
		/// Same mapping for data adapters; SetAdapterTimeout uses it to pick the cast.
		/// </summary>
		static public DBConnectionType GetConnectionType( IDataAdapter adapter )
		{
			// Gibt den ConnectionType aus dem übergebenen Adapter zurück
			DBConnectionType returnObj = DBConnectionType.ConnectionTypeNone;

			if( adapter != null )
			{
				switch( adapter.GetType().Name )
				{
					case "OleDbDataAdapter":
						returnObj = DBConnectionType.ConnectionTypeOLEDB;
						break;
					case "OdbcDataAdapter":
						returnObj = DBConnectionType.ConnectionTypeODBC;
						break;
					case "SqlDataAdapter":
						returnObj = DBConnectionType.ConnectionTypeSQLNative;
						break;
					case "MySqlDataAdapter":
						returnObj = DBConnectionType.ConnectionTypeMySQL;
						break;
					case "OracleDataAdapter":
						returnObj = DBConnectionType.ConnectionTypeOracle;
						break;
				}
			}
			
			return( returnObj );
		}

		#endregion Connectionstring Builder

		#region ConStringFunctions

		/// <summary>
		/// Extracts the user from the raw connection string. It searches an upper-cased copy, first
		/// for "USER ID=" and then for "UID=", and cuts the value from the original text up to the
		/// next ';' or the end. For "Server=a;User Id=bob;Pwd=x" the key is at 9, the value starts
		/// at 17 and the ';' at 20 ends it, giving "bob". The match is literal, so "User Id = bob"
		/// is not found and a quoted value keeps its quotes.
		/// </summary>
		static public string GetUserName( IDbConnection con )
		{
			string s = "";
			string cs = con.ConnectionString.ToUpper();
			int iStart = 0;
			int iFinish=0;
			// look for a UID (and USER ID) in the connection string
			iStart = cs.IndexOf("USER ID=");
			if(iStart == -1) //if I didn't find one
			{
				iStart = cs.IndexOf("UID=");
				if(iStart == -1) return(s);
				iStart = iStart + 4;
				// Searching from the start of the key finds the first ';' after it, since the key
				// itself holds none.
				iFinish = cs.IndexOf(";", iStart-4);
			}
			else
			{
				iStart = iStart + 8;
				iFinish = cs.IndexOf(";", iStart-8);
			}
			if(iFinish == -1) s = con.ConnectionString.Substring(iStart);
			else s = con.ConnectionString.Substring(iStart, iFinish-iStart);
			return(s);
		}

		/// <summary>
		/// Same slicing for the password, preferring "PASSWORD=" over "PWD=". For "Uid=a;Pwd=s3"
		/// the value starts at 10 and, with no ';' after it, runs to the end, giving "s3". An empty
		/// string is returned when neither key is found.
		/// </summary>
		static public string GetUserPassword( IDbConnection con )
		{
			string s = "";
			string cs = con.ConnectionString.ToUpper();
			int iStart = 0;
			int iFinish=0;
			if(cs.IndexOf("PASSWORD=") > 0 || cs.IndexOf("PWD=") > 0)
			{
				iStart = cs.IndexOf("PASSWORD=");
				if(iStart == -1)//if I didn't find one
				{
					iStart = cs.IndexOf("PWD=") + 4;
					iFinish = cs.IndexOf(";", iStart-4);
				}
				else
				{
					iStart = iStart + 9;
					iFinish = cs.IndexOf(";", iStart-9);
				}
				if(iFinish == -1) s = con.ConnectionString.Substring(iStart);
				else s = con.ConnectionString.Substring(iStart, iFinish-iStart);
			}
			return(s);
		}

		/// <summary>
		/// Returns the "SERVER=" value the same way, for example "db1" from "Server=db1;Port=3306";
		/// strings that name the host with Data Source or another key give an empty string.
		/// </summary>
		static public string GetHostName( IDbConnection con )
		{
			string s = "";
			string cs = con.ConnectionString.ToUpper();
			int iStart = 0;
			int iFinish=0;
			if(cs.IndexOf("SERVER=") > -1)
			{
				// Then its a MySQL type connection
				iStart = cs.IndexOf("SERVER=") + 7;
				if(iStart == -1) return(s);
				iFinish = cs.IndexOf(";", iStart-7);
				if(iFinish == -1) s = con.ConnectionString.Substring(iStart);
				else s = con.ConnectionString.Substring(iStart, iFinish-iStart);
			}
			return(s);
		}
		#endregion ConStringFunctions

		#region DatabaseFunctions

		/// <summary>
		/// Opens the connection only when its state is Closed; any other state, including Broken,
		/// is left alone, and an Open failure reaches the caller unchanged.
		/// </summary>
		static public void EnsureOpen( IDbConnection con )
		{
			if ( con.State == ConnectionState.Closed )
			{
				try
				{
					con.Open();
				}
				catch ( System.Exception )
				{
					throw;
				}
			}
		}

		static public string GetDatabase( IDbConnection con )
		{
			return( con.Database );
		}
		
		static public string GetServerType( IDbConnection con )
		{
			string sigString = "";

			try
			{
				DataHandler.SupportedDatabases dbType = GetDatabaseFromConnection( con );
				switch( dbType )
				{
					case DataHandler.SupportedDatabases.Access:
						break;
					case DataHandler.SupportedDatabases.MSSQL:
					case DataHandler.SupportedDatabases.SQLAzure:
					case DataHandler.SupportedDatabases.Oracle:
					case DataHandler.SupportedDatabases.MySQL:
					case DataHandler.SupportedDatabases.Paradox:
						IDbCommand cmd = con.CreateCommand();
						cmd.CommandText = "Select @@Version";
						sigString = DataHandler.CString( cmd.ExecuteScalar() );
						cmd.Dispose();
						break;
				}
			}
			catch( System.Exception ) 
			{
			}

			return( sigString );
		}

		#endregion
		#endregion
	}
}
