/*
 * Reads the column layout of a database table without fetching any rows. It runs a query that
 * matches nothing and lets the provider-specific data adapter fill only the schema. The adapter is
 * chosen from the connection type that SDDBConnection reports. Numeric and boolean columns in the
 * result then get a default of zero unless they auto-increment. The command runs inside the
 * caller's transaction and is disposed however the method ends.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Data.OleDb;

using MySql.Data.MySqlClient;

using ZallaFen.DBConnection;

namespace ZallaFen
{
    /// <summary>
    /// Liest Schemainformationen von Tabellen.
    /// </summary>
    public class ConnectionSchemaHelper
    {
        /// <summary>
        /// Holt ein DataTable mit den Spalten einer Tabelle.
        /// </summary>
        /// <param name="connection">IDbConnection.</param>
        /// <param name="Tablename">Tablename.</param>
        /// <param name="transaction">IDbTransaction.</param>
        /// <returns>DataTable.</returns>
        public static System.Data.DataTable GetSchema(System.Data.IDbConnection connection, string Tablename, System.Data.IDbTransaction transaction)
        {
            IDbCommand cmd = null;

            try
            {
                string sSql;
                DataSet ds = new DataSet(Tablename);
                DataTable dt = new DataTable(Tablename);

                // "WHERE 1=2" is never true, so the statement gives column metadata but no rows.
                // For example, Tablename "Orders" yields "SELECT * FROM Orders WHERE 1=2".
                sSql = "SELECT * FROM " + Tablename + " WHERE 1=2";
                cmd = connection.CreateCommand();
                // The command is bound to the caller's transaction. SqlClient refuses to run a
                // command on a connection with an open transaction unless that transaction is set
                // on it.
                cmd.Transaction = transaction;
                cmd.CommandText = sSql;

                SDDBConnection.DBConnectionType dbType = SDDBConnection.GetConnectionType(connection);
                // A connection type with no matching case leaves dt as the empty table created
                // above, so the caller gets a table with no columns.
                switch (dbType)
                {
                    case SDDBConnection.DBConnectionType.OLEDBConnection:
                        {
                            OleDbDataAdapter da = new OleDbDataAdapter((System.Data.OleDb.OleDbCommand)cmd);
                            da.FillSchema(ds, SchemaType.Source, Tablename);
                            dt = ds.Tables[0];
                            break;
                        }
                    case SDDBConnection.DBConnectionType.ODBCConnection:
                        {
                            OdbcDataAdapter da = new OdbcDataAdapter((System.Data.Odbc.OdbcCommand)cmd);
                            da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                            da.FillSchema(ds, SchemaType.Source, Tablename);
                            dt = ds.Tables[0];
                            break;
                        }
                    case SDDBConnection.DBConnectionType.SqlConnection:
                        {
                            SqlDataAdapter da = new SqlDataAdapter((System.Data.SqlClient.SqlCommand)cmd);
                            da.FillSchema(ds, SchemaType.Source, Tablename);
                            dt = ds.Tables[0];
                            break;
                        }
                    case SDDBConnection.DBConnectionType.MySqlConnection:
                        {
                            MySqlDataAdapter da = new MySqlDataAdapter((MySqlCommand)cmd);
                            da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                            // MySQL fills with SchemaType.Mapped, which applies the adapter's
                            // table mappings; the other providers use Source.
                            da.FillSchema(ds, SchemaType.Mapped, Tablename);
                            dt = ds.Tables[0];
                            break;
                        }
                }

                // A non-auto-increment Int32 "Quantity" column ends up with DefaultValue 0, while
                // an auto-increment Id keeps its own default so the database can assign it.
                foreach (DataColumn col in dt.Columns)
                {
                    if (DataHandler.IsNumericType(col.DataType) || col.DataType == typeof(bool))
                    {
                        if (!col.AutoIncrement)
                            col.DefaultValue = 0;
                    }
                }

                return dt;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }

            finally
            {
                // The command is disposed on success and on failure; the connection and
                // transaction stay open and remain the caller's.
                if (cmd != null)
                    cmd.Dispose();
            }
        }
    }
}
