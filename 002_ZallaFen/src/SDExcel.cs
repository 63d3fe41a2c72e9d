using System;
using System.Data;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Resources;
using System.Reflection;

namespace ZallaFen
{	
	/// <summary>
	/// Summary description for SDExcel.
	/// </summary>
	public class SDExcel
	{
        #region Instance Variables
        //Connection, DATA
		OleDbConnection mconExcel;
		
		//version of excel
		private int mVersionExcel = 8;
		//path to workbook
		private string mExcelPath = "";
		//name of worksheet in the excel
		private string mExcelSheet = "";
		//Imports first row to fieldnames
		private string mHDR = "Yes";
		//import without table scanning (impose table layout)
		private int mIMEX = 1;
		//Mode of connection
		private int iMode = 3;
		//Export / Import
		private bool boExport = false;
		//Dictionary to translate columntitles
		private ResourceManager mDictionary;
		//exception handler
		private ExHandler mclsExHandler = new ExHandler("MS Excel Kommunikation");
		#endregion
		
		#region Constructors, Destructors, Initialization
		
		/// <summary>
		/// Excel Constructor
		/// </summary>
		public SDExcel()
		{
        }

        /// <summary>
        /// Excel konstructur with Translation
        /// </summary>
        /// <param name="Translator"></param>
        public SDExcel(ResourceManager Translator) {
            mDictionary = Translator;
        }
		#endregion
        #region Accessors
        /// <summary>
        /// Property Version Excel, importing in ACE old version have been handled with JET driver
        /// </summary>
        public int VersionExcel {
			get {
				return mVersionExcel;
			}
			set {
				mVersionExcel = value;
			}
		}

		public string ExcelPath {
			get {
				return mExcelPath;
			}
			set {
				mExcelPath = value;
				//determine version by file extension
				if (mExcelPath.EndsWith ("xls")) {
					mVersionExcel = 8;
				}
				if (mExcelPath.EndsWith ("xlsx")) {
					mVersionExcel = 12;
				}
			}
		}
		
		public string ExcelSheet {
			get {
				return mExcelSheet;
			}
			set {
				mExcelSheet = value;
			}
		}
		
		/// <summary>
		/// Written unchanged into Extended Properties. With "Yes" the first row supplies the column
		/// names that the INSERTs in CreateExcelDataTable refer to.
		/// </summary>
		public string HDR {
			get {
				return mHDR;
			}
			set {
				mHDR = value;
			}
		}
		
		public int Mode {
			get {
				return iMode;
			}
			set {
				iMode = value;
			}
		}

		public bool Export {
			get {
				return boExport;
			}
			set {
				boExport = value;
			}
		}

		/// <summary>
		/// Appended only when Export is false. An export connection string carries no IMEX.
		/// </summary>
		public int IMEX {
			get {
				return mIMEX;
			}
			set {
				mIMEX = value;
			}
		}
		
		/// <summary>
		/// Returns all worksheet in matchting workbook
		/// </summary>
		public List<string> SheetNames {
			get {
				List<string> sl = new List<string> ();
				try {
					// Worksheets are listed with a trailing $, and other entries without one. Only
					// $ entries are kept, shortened by one character, e.g. "Sheet1$" becomes
					// "Sheet1".
					DataTable dt = ConnectionExcel.GetSchema ("Tables");
					string tmpTable = "";
					if (dt != null) {
						for (int i = 0; i < dt.Rows.Count; i++) {
							tmpTable = dt.Rows[i]["TABLE_NAME"].ToString ();
							if (tmpTable.EndsWith ("$")) {
								sl.Add (StringUtilities.Truncate (tmpTable, tmpTable.Length - 1));
							}
						}
					}

					return sl;
				} catch {
					return sl;
				}
			}
		}
		
		public bool SheetExists {
			get {
				try {
					string strSQL = "";
                    //Build select string suitable for Access and Excel
                    if (ExcelSheet.EndsWith("$"))
                    {
                        strSQL = " SELECT * FROM [" + ExcelSheet + "]";
                    }
                    else
                    {
                        strSQL = " SELECT * FROM [" + ExcelSheet + "$]";
                    }
                    using (OleDbCommand cmdSel = new OleDbCommand(strSQL, ConnectionExcel))
                    {
                        using (OleDbDataAdapter adapToTable = new OleDbDataAdapter(cmdSel))
                        {
                            DataTable dtToTable = new DataTable("tblTemp");
                            adapToTable.Fill(dtToTable);
                        }
                    }
					return true;
				} catch {
					return false;
				}
			}
		}		
		#endregion
        #region Excel
		/// <summary>
		/// Check and open a connection to ConnectionExcel;
		/// </summary>
		private OleDbConnection ConnectionExcel {
			get {
				try {
					if (mconExcel != null && mconExcel.State != System.Data.ConnectionState.Closed) {
						//connection exist and is open return connection
						return mconExcel;
					} else {
						// Version 12 tries ACE first, any other value tries Jet first. Only the
						// second attempt shows an error message box.
						if (DataHandler.CString (VersionExcel) == "12") {
							//prefer 12 something, since 8 something wont read 12 format
							if (!GetExcelConnection (true, ExHandler.enuExHandling.SuppressAll)) {
								//Don't suppress since ACE is not installed try Jet
								GetExcelConnection (false, ExHandler.enuExHandling.ShowErrorMsgBox);
							}
						} else {
							//Try Jet first
							if (!GetExcelConnection (false, ExHandler.enuExHandling.SuppressAll)) {
								//Jet could not open try again with Ace
								GetExcelConnection (true, ExHandler.enuExHandling.ShowErrorMsgBox);
							}
						}

						//connection is now open or is null if an error occured
						return mconExcel;
					}
				} catch (Exception ex) {
					mclsExHandler.HandleException (ex, ExHandler.enuExHandling.IgnoreChanged);
					return mconExcel;
				}
			}
		}

		/// <summary>
		/// Get a Connection to Excel Worksheet
		/// </summary>
		/// <param name="boUseAce">Determines if ACE oder JET Driver will be used</param>
		private bool GetExcelConnection (bool boUseAce, ExHandler.enuExHandling exHandling)
		{
			bool boGetExcelConn = false;
			try {
				string fullPath = ExcelPath;

				string exVersion = DataHandler.CString (VersionExcel);

				string strConn = "";
				if (!boUseAce) {
					//Use Jet
					strConn = "Provider=Microsoft.Jet.OLEDB.4.0;Persist Security Info=True;Data Source=" + fullPath + ";Mode=3;Extended Properties=\"Excel " + exVersion + ".0;HDR=" + HDR;
				} else {
					//Use ACE
					strConn = "Provider=Microsoft.ACE.OLEDB.12.0;Persist Security Info=True;Data Source=" + fullPath + ";Mode=3;Extended Properties=\"Excel " + exVersion + ".0;HDR=" + HDR;
				}

				// Export is read when the connection is built. A connection already open keeps its
				// IMEX setting until CloseConnection.
				if (!Export) {
					//Excel for import
					strConn += ";IMEX=" + IMEX.ToString () + "\"";
				} else {
					//Excel for export
					strConn += "\"";
				}

				mconExcel = new OleDbConnection (strConn);
				mconExcel.Open ();
				boGetExcelConn = true;
			} catch (Exception ex) {
				mclsExHandler.HandleException (ex, exHandling);
				mconExcel = null;
			}

			return boGetExcelConn;
		}

		public void CloseConnection ()
		{
			try {
				if (mconExcel == null)
					return;
				mconExcel.Close ();
			} catch {
			}
		}

		/// <summary>
		/// Query a Datatable
		/// </summary>
		/// <param name="OnEx">Contains the exeption handling</param>
		/// <returns>DataTable filled with the requested worksheet</returns>
		// Errors are passed on to the caller.
		public DataTable Query()
		{
			return Query(ExHandler.enuExHandling.ExThrow);
		}

		public DataTable Query (ExHandler.enuExHandling OnEx)
		{
			try {
				string strSQL = "";
				//Build select string suitable for Access and Excel
				if (ExcelSheet.EndsWith ("$")) {
					strSQL = " SELECT * FROM [" + ExcelSheet + "]";
				} else {
					strSQL = " SELECT * FROM [" + ExcelSheet + "$]";
				}

				DataTable dtToTable = new DataTable(ExcelSheet);
                using (OleDbCommand cmdSel = new OleDbCommand(strSQL, ConnectionExcel))
                {
                    using (OleDbDataAdapter adapToTable = new OleDbDataAdapter(cmdSel))
                    {
                        adapToTable.Fill(dtToTable);
                    }
                }

				return dtToTable.Copy ();
			} catch (Exception ex) {
				mclsExHandler.HandleException (ex, OnEx);
			}
			// Null on failure, also when the connection could not be opened.
			return null;
		}

		/// <summary>
		/// Create a Excel File
		/// </summary>
		/// <param name="OnEx">Contains the exeption handling</param>
		/// <returns>Returns if Creation was successful</returns>
		public bool CreateExcelFile (ExHandler.enuExHandling OnEx)
		{
			bool boCreateXl = false;
			try {
				//Use late binding over COM Dispatch
				Type objExcel = Type.GetTypeFromProgID ("Excel.Application");
				object objApplication = Activator.CreateInstance (objExcel);
				object objBooks = objApplication.GetType ().InvokeMember ("Workbooks", BindingFlags.GetProperty | BindingFlags.IgnoreCase | BindingFlags.OptionalParamBinding, null, objApplication, new object[] { });
				object objBook = objBooks.GetType ().InvokeMember ("Add", BindingFlags.InvokeMethod | BindingFlags.OptionalParamBinding, null, objBooks, new object[] { });
				object objSheets = objBook.GetType ().InvokeMember ("Sheets", BindingFlags.GetProperty | BindingFlags.IgnoreCase | BindingFlags.OptionalParamBinding, null, objBook, new object[] { });
				// Sheets.Add adds a new sheet next to the workbook's default sheets. Only this
				// sheet gets ExcelSheet as its name.
				object objSheet = objSheets.GetType ().InvokeMember ("Add", BindingFlags.InvokeMethod | BindingFlags.OptionalParamBinding, null, objSheets, new object[] { });
				objSheet.GetType().InvokeMember ("Name", BindingFlags.SetProperty, null, objSheet, new object[] { ExcelSheet });

				// Save the sheet and close
				objBook.GetType().InvokeMember ("SaveAs", BindingFlags.InvokeMethod | BindingFlags.OptionalParamBinding, null, objBook, new object[] { ExcelPath });
				System.Runtime.InteropServices.Marshal.ReleaseComObject (objSheet);
				System.Runtime.InteropServices.Marshal.ReleaseComObject (objSheets);
				System.Runtime.InteropServices.Marshal.ReleaseComObject (objBook);
				System.Runtime.InteropServices.Marshal.ReleaseComObject (objBooks);
				objApplication.GetType ().InvokeMember ("Quit", System.Reflection.BindingFlags.InvokeMethod, null, objApplication, new object[] { });
				System.Runtime.InteropServices.Marshal.ReleaseComObject (objApplication);
				boCreateXl = true;
			} catch (Exception ex) {

				mclsExHandler.HandleException (ex, OnEx);
			}
			return boCreateXl;
		}

		/// <summary>
		/// Creates a Excel File with Table Schema from DataTable (only Table Layout)
		/// </summary>
		/// <param name="OnEx">Contains the exception handling</param>
		/// <param name="table">DataTable with schema</param>
		/// <returns>Returns if Creation was successful</returns>
		public bool CreateExcelFileWithTableSchema (DataTable table, bool useTranslation, ExHandler.enuExHandling OnEx)
		{
			bool boCreateXl = false;
			try {
				//Use late binding over COM Dispatch
				Type objExcel = Type.GetTypeFromProgID ("Excel.Application");
				object objApplication = Activator.CreateInstance (objExcel);
				object objBooks = objApplication.GetType ().InvokeMember ("Workbooks", BindingFlags.GetProperty | BindingFlags.IgnoreCase | BindingFlags.OptionalParamBinding, null, objApplication, new object[] { });
				object objBook = objBooks.GetType ().InvokeMember ("Add", BindingFlags.InvokeMethod | BindingFlags.OptionalParamBinding, null, objBooks, new object[] { });
				object objSheets = objBook.GetType ().InvokeMember ("Sheets", BindingFlags.GetProperty | BindingFlags.IgnoreCase | BindingFlags.OptionalParamBinding, null, objBook, new object[] { });
				object objSheet = objSheets.GetType().InvokeMember ("Add", BindingFlags.InvokeMethod | BindingFlags.OptionalParamBinding, null, objSheets, new object[] { });
                string tmpExcelSheet = "";

				if (useTranslation) {
					//translate Worksheet name
					tmpExcelSheet = Translate (ExcelSheet);
				} else {
					tmpExcelSheet = ExcelSheet;
				}

                objSheet.GetType().InvokeMember("Name", BindingFlags.SetProperty, null, objSheet, new object[] { tmpExcelSheet });

                // Excel cells are 1-based, so the header of column index 0 goes to Cells(1, 1).
                int iCounter = 0;
                string colHeader;
                // create Headers
                foreach (DataColumn col in table.Columns) {
					iCounter++;
					if (useTranslation) {
						//translate Fieldname
						colHeader = Translate (col.ColumnName);
						// The same dot-to-space replacement is made in CreateExcelDataTable. Both
						// must stay alike so the INSERT column names match these headers.
						colHeader = colHeader.Replace (".", " ");
						//replace "." with " ", further problems with "." separator and Excel
					} else {
						colHeader = col.ColumnName;
					}

					object range = objSheet.GetType ().InvokeMember ("Cells", BindingFlags.GetProperty | BindingFlags.OptionalParamBinding, null, objSheet, new object[] { 1, iCounter });
					range.GetType ().InvokeMember ("Value", BindingFlags.SetProperty | BindingFlags.OptionalParamBinding, null, range, new object[] { colHeader });
				}

				// Save the sheet and close
				objBook.GetType ().InvokeMember ("SaveAs", BindingFlags.InvokeMethod | BindingFlags.OptionalParamBinding, null, objBook, new object[] { ExcelPath });
				System.Runtime.InteropServices.Marshal.ReleaseComObject (objSheet);
				System.Runtime.InteropServices.Marshal.ReleaseComObject (objSheets);
				System.Runtime.InteropServices.Marshal.ReleaseComObject (objBook);
				System.Runtime.InteropServices.Marshal.ReleaseComObject (objBooks);
				objApplication.GetType ().InvokeMember ("Quit", System.Reflection.BindingFlags.InvokeMethod, null, objApplication, new object[] { });
				System.Runtime.InteropServices.Marshal.ReleaseComObject (objApplication);
				boCreateXl = true;
			} catch (Exception ex) {
				mclsExHandler.HandleException (ex, OnEx);
			}
			return boCreateXl;
		}
		
		/// <summary>
		/// Create a Excel File from a DataTable
		/// </summary>
		/// <param name="table">Contains the data to fill worksheet</param>
		/// <param name="OnEx">Contains the exeption handling</param>
		/// <returns>Returns if Creation was successful</returns>
		public bool CreateExcelDataTable (DataTable table, bool useTranslation, ExHandler.enuExHandling OnEx)
		{
			bool boCreateData = false;
			try {
				// The workbook and header row are created first. If that fails, no rows are
				// inserted and false is returned.
				boCreateData = CreateExcelFileWithTableSchema (table, useTranslation, OnEx);

				if (boCreateData) {
					//Now fill Excel
					string tmpExcelSheet = "";
					if (useTranslation) {
						//translate Worksheet name
						tmpExcelSheet = Translate (ExcelSheet);
					} else {
						tmpExcelSheet = ExcelSheet;
					}
					string insertstring = "";
					//Build select string suitable for Access and Excel
					if (tmpExcelSheet.EndsWith ("$")) {
						insertstring = " INSERT INTO [" + tmpExcelSheet + "] (";
					} else {
						insertstring = " INSERT INTO [" + tmpExcelSheet + "$] (";
					}

					//write fieldnames
					string strData = "";
					string tmpData = "";
					string colHeader = "";
					for (int col = 0; col < table.Columns.Count; col++) {
						if (useTranslation) {
							//Translate Fieldname
							colHeader = Translate (table.Columns[col].ColumnName.ToString ());
							colHeader = colHeader.Replace (".", " ");
							//replace "." with " ", further problems with "." separator and Excel
						} else {
							colHeader = table.Columns[col].ColumnName.ToString ();
						}

						// Names are bracketed so spaces in headers such as "First Name" remain
						// valid column names.
						insertstring += "[" + colHeader + "]";

						if (col < table.Columns.Count - 1) {
							insertstring += ",";
						}
					}

					insertstring += ") VALUES (";

					//Write data
					for (int row = 0; row < table.Rows.Count; row++) {
						strData = "";
						for (int col = 0; col < table.Columns.Count; col++) {
							// A DBNull value becomes the empty string and is written as ''.
							tmpData = table.Rows[row][col].ToString ();
							// Values longer than 250 characters are cut to the first 250.
							if (tmpData.Length > 250) {
								tmpData = tmpData.Substring (0, 250);
							}
							// Numbers are written unquoted with "." as decimal sign. With a comma
							// system separator, "3,5" becomes 3.5. Text is quoted, and single
							// quotes become spaces, e.g. O'Neil is written 'O Neil'.
							if (DataHandler.IsNumeric (tmpData)) {
								tmpData = tmpData.Replace("'", " ");
								strData += tmpData.Replace (DataHandler.SysDecimalSign, ".");
							} else {
								strData += "'" + tmpData.Replace("'", " ") + "'";
							}

							if (col < table.Columns.Count - 1) {
								strData += ",";
							}
						}

						//build insert statement and insert
						string command = insertstring + strData + ")";
						// One INSERT per row over the shared connection. An exception stops the
						// loop, and rows already inserted stay in the file.
						OleDbCommand Insertcmd = new OleDbCommand (command, ConnectionExcel);
						Insertcmd.ExecuteNonQuery ();
					}
					boCreateData = true;
				}
			} catch (Exception ex) {
				mclsExHandler.HandleException (ex, OnEx);
			}
			return boCreateData;
		}
        #endregion
        #region Helper

        /// <summary>
        /// Check and return if excel is installed
        /// </summary>
        /// <returns></returns>
        public static bool IsExcelInstalled()
        {
            bool boInstalled = false;

            try
            {
                string excel = "Excel.Application";
                // Tests only whether the Excel.Application key exists under HKEY_CLASSES_ROOT.
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot;
                Microsoft.Win32.RegistryKey subKey = key.OpenSubKey(excel, false);

                if (subKey != null)
                {
                    //key exists, excel installed
                    boInstalled = true;
                    subKey.Close();
                }
                key.Close();
            }
            catch (Exception)
            {
                return false;
            }
            return boInstalled;
        }


        /// <summary>
        /// Check and return version of installed Excel
        /// </summary>
        /// <returns></returns>
        public static int InstalledExcelVersion()
        {
            int tmpInstalledVersion = 0;
            try
            {
                string excel = "Excel.Application\\CurVer";
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot;
                Microsoft.Win32.RegistryKey subKey = key.OpenSubKey(excel, false);

                if (subKey != null)
                {
                    string[] names;
                    names = subKey.GetValueNames();
                    // The first value of CurVer, e.g. "Excel.Application.16", gives 16. A missing
                    // key gives 0, and a key with no values throws into the catch, which also
                    // gives 0.
                    tmpInstalledVersion = DataHandler.CInt(subKey.GetValue(names[0]).ToString().Replace("Excel.Application.", ""));
                    subKey.Close();
                }
                key.Close();
            }
            catch (Exception)
            {
                return tmpInstalledVersion;
            }
            return tmpInstalledVersion;
        }

       /// <summary>
       /// Translates Text
       /// </summary>
       /// <param name="textGerman"></param>
       /// <returns></returns>
        private string Translate (string textGerman)
        {
			try {
				string strGoodText = null;
				// These words are uppercased before lookup, so their resource keys must be "ZIP",
				// "CELLPHONE", "TRUE" and "FALSE". The comparison is case-sensitive, so "zip"
				// stays as it is.
				if (string.Compare (textGerman, "Zip", false) == 0) {
					textGerman = textGerman.ToUpper ();
				}
				if (textGerman == "Cellphone" || textGerman == "CellPhone") {
					textGerman = textGerman.ToUpper ();
				}
				if (textGerman == "true" || textGerman == "True") {
					textGerman = textGerman.ToUpper ();
				}
				if (textGerman == "false" || textGerman == "False") {
					textGerman = textGerman.ToUpper ();
				}
				if (mDictionary != null) {
					strGoodText = mDictionary.GetString (textGerman);
				}
				// Without a dictionary or a resource entry, the text comes back unchanged apart
				// from the uppercasing above.
				if (string.IsNullOrEmpty (strGoodText)) {
					return textGerman;
				} else {
					return strGoodText;
				}
			} catch {
				return textGerman;
			}
		}
        #endregion
    }
}
