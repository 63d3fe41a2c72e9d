using System;
using System.Data;
using System.Data.OleDb;
using System.Collections.Generic;

namespace ZallaFen
{
	/// <summary>
	/// Access Kommunikation
	/// </summary>
	public class SDAccess
	{
		#region Instance Variables
		//Connection, DATA
		OleDbConnection mconAccess;
		
		//access database path
		private string mAccessPath = "";
		
		//access tablename
		private string mDataTable = "";
		
		//password
		private string mPassword = "";

		//exception handler
		ExHandler mclsExHandler = new ExHandler("MS Access Kommunikation");

		#endregion
		
		#region Constructors, Destructors, Initialization
		
		/// <summary>
		/// Access Constructor
		/// </summary>
		public SDAccess()
		{
		}
		#endregion
		#region Accessors

		/// <summary>
		/// The path is used as given in the Data Source of the connection string. Set it before the
		/// first database access, because an open connection is reused as long as it is not Closed.
		/// </summary>
		public string AccessPath {
			get {
				return mAccessPath;
			}
			set {
				mAccessPath = value;
			}
		}

		public string AccessTable {
			get {
				return mDataTable;
			}
			set {
				mDataTable = value;
			}
		}

		public string AccessPassword {
			get {
				return mPassword;
			}
			set {
				mPassword = value;
			}
		}

        /// <summary>
        /// True only if a SELECT * on AccessTable fills without throwing. Any failure, including no
        /// connection, gives false, and the whole table is read to find out.
        /// </summary>
        public bool TableExists
        {
            get
            {
                try
                {
                    string strSQL = " SELECT * FROM " + AccessTable;
                    using (OleDbCommand cmdSel = new OleDbCommand(strSQL, ConnectionAccess))
                    {
                        using (OleDbDataAdapter adapToTable = new OleDbDataAdapter(cmdSel))
                        {
                            DataTable dtToTable = new DataTable("tblTemp");
                            adapToTable.Fill(dtToTable);
                        }
                    }
                    return true;
                }
                catch {
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns all tables in matchting database
        /// </summary>
        public List<string> TableNames
        {
            get
            {
                List<string> sl = new List<string>();
                try
                {
                    // Four nulls leave catalog, schema, table name and table type unrestricted.
                    // The loop keeps only rows of type TABLE, so views and system tables are
                    // dropped.
                    DataTable dt = ConnectionAccess.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new Object[] { null, null, null, null });

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (dt.Rows[i]["TABLE_TYPE"].ToString() == "TABLE")
                        {
                            sl.Add(dt.Rows[i]["TABLE_NAME"].ToString());
                        }
                    }
                    return sl;
                }
                catch
                {
                    // An empty list can mean either no tables or a failed connection.
                    return sl;
                }
            }
        }

		#endregion
		#region Access

		/// <summary>
		/// Check and open a connection to access;
		/// </summary>
		private OleDbConnection ConnectionAccess {
			get {
				try {
					// The connection is cached. Null or Closed leads to a new connection, any
					// other state returns the cached one.
					if (mconAccess != null && mconAccess.State != System.Data.ConnectionState.Closed) {
						//connection exist and is open return connection
						return mconAccess;
					} else {

						// Only the first attempt is silent, so the user sees at most one error
						// message. Paths not ending in mdb (e.g. accdb) try ACE first, mdb tries
						// Jet first.
						if (Routines.FileExtension (AccessPath) != "mdb") {
							//Try ACE first
							if (!GetAccessConnection (true, ExHandler.enuExHandling.SuppressAll)) {
								//Don't suppress since ACE is not installed try Jet
								GetAccessConnection (false, ExHandler.enuExHandling.ShowErrorMsgBox);
							}
                        }
                        else {
							//try Jet first
							if (!GetAccessConnection (false, ExHandler.enuExHandling.SuppressAll)) {
								//Jet could not open try again with Ace
								GetAccessConnection (true, ExHandler.enuExHandling.ShowErrorMsgBox);
							}
						}

						//connection is now open or is null if an error occured
						return mconAccess;
					}
				} catch (Exception ex) {
					mclsExHandler.HandleException (ex, ExHandler.enuExHandling.IgnoreChanged);
					// Can be null here, so every caller goes through a try block.
					return mconAccess;
				}
			}
		}

		/// <summary>
		/// Get a Connection to Access Database
		/// </summary>
		/// <param name="boUseAce">Determines if ACE oder JET Driver will be used</param>
		private bool GetAccessConnection (bool boUseAce, ExHandler.enuExHandling exHandling)
		{
			bool getAccessConnection = false;
			try {
				string fullPath = AccessPath;

				string strConn = "";
				if (!boUseAce) {
					//Access 2003
					strConn = "Provider=Microsoft.Jet.OLEDB.4.0;Persist Security Info=False;User ID=Admin;Data Source=" + fullPath + ";Mode=Share Exclusive";
					strConn += ";Jet OLEDB:Database Password=" + AccessPassword;
				} else {
					//Access 2007
					strConn = "Provider=Microsoft.ACE.OLEDB.12.0;Persist Security Info=False;User ID=Admin;Data Source=" + fullPath + ";Mode=Share Exclusive";
					strConn += ";Jet OLEDB:Database Password=" + AccessPassword;
				}
				
				mconAccess = new OleDbConnection (strConn);
				mconAccess.Open ();
				getAccessConnection = true;
			} catch (Exception ex) {
				mclsExHandler.HandleException (ex, exHandling);
				// Resetting to null makes the next ConnectionAccess access retry from scratch.
				mconAccess = null;
			}

			return getAccessConnection;
		}

		/// <summary>
		/// The object is kept. The next access finds it Closed and builds a new connection. Errors
		/// while closing are swallowed.
		/// </summary>
		public void CloseConnection ()
		{
			try {
				if (mconAccess == null)
					return;
				mconAccess.Close ();
			} catch {
			}
		}

		/// <summary>
		/// Query a Datatable
		/// </summary>
		/// <param name="OnEx">Contains the exeption handling</param>
		/// <returns>DataTable from access filled the selected table</returns>
		// Errors are passed on to the caller.
		public DataTable Query()
		{
			return Query(ExHandler.enuExHandling.ExThrow);
		}

		public DataTable Query (ExHandler.enuExHandling OnEx)
		{
			try {
				string strSQL = " SELECT * FROM " + AccessTable;
				DataTable dtToTable = new DataTable(AccessTable);

                using (OleDbCommand cmdSel = new OleDbCommand(strSQL, ConnectionAccess))
                {
                    using (OleDbDataAdapter adapToTable = new OleDbDataAdapter(cmdSel))
                    {
                        adapToTable.Fill(dtToTable);
                    }
                }
				return dtToTable.Copy ();
			} catch (Exception ex) {
				mclsExHandler.HandleException (ex, OnEx);
				// Null on failure, so callers must check before use.
				return null;
			}
		}

		/// <summary>
		/// Retrieve all Datatables from database
		/// </summary>
		/// <param name="OnEx">Contains the exception handling</param>
		/// <returns></returns>
		public DataTable AllDataTables (ExHandler.enuExHandling OnEx)
		{
			try {
				//get Schema from Database, only 'Tables' will be used, e.g. no 'access' or 'www' tables
				DataTable dtAccess = ConnectionAccess.GetOleDbSchemaTable (OleDbSchemaGuid.Tables, new Object[] { null, null, null, null });

				//create return datatable
				DataTable dt = new DataTable ("AllDataTables");
				DataColumn dc;
				DataRow dr;

				// Index counts only the kept TABLE rows, 0-based and without gaps. For example,
				// schema rows TABLE A, VIEW V, TABLE B give A=0, B=1.
				int i = 0;

				//create columns
				dc = new DataColumn ();
				dc.DataType = Type.GetType ("System.String");
				dc.ColumnName = "Tablename";
				dt.Columns.Add (dc);

				dc = new DataColumn ();
				dc.DataType = Type.GetType ("System.Int32");
				dc.ColumnName = "Index";
				dt.Columns.Add (dc);

				//add all tables
				for (int j = 0; j < dtAccess.Rows.Count; j++) {
					if (dtAccess.Rows[j]["TABLE_TYPE"].ToString() == "TABLE") {
						dr = dt.NewRow ();
						dr["Tablename"] = dtAccess.Rows[j]["TABLE_NAME"].ToString ();
						dr["Index"] = i;
						dt.Rows.Add (dr);
						i++;
					}
				}
				return dt;
			} catch (Exception ex) {
				mclsExHandler.HandleException (ex, OnEx);
				return null;
			}
		}

		#endregion
	}
}
