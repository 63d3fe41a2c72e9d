/*
 * Wraps one OLE DB connection to an Access database for console use. It opens the file with the
 * Jet provider and falls back to ACE, runs statements that report success as a bool instead of
 * throwing, and rebuilds a column as nullable through a chain of such statements. The public
 * mconAccess field is the shared state: AccessOpenConnection sets it, and IsConnectionOpen,
 * ExecuteNonQuery and AccessCloseConnection use it, so a connection must be opened first. The
 * prompt members loop on console input until a known letter is typed.
 */
using System;
using System.Data.OleDb;
using System.Reflection;
using System.Resources;
using static ZallaFen.RoutinesWin32;

namespace AccessDBCleaner
{
	public class clsAccessConection
	{
		/// <summary>
		/// Null until AccessOpenConnection runs; it is assigned before Open is tried, so after a
		/// failed open it holds a closed connection rather than null.
		/// </summary>
		public OleDbConnection mconAccess;

		public clsAccessConection()
		{
		}

        /// <summary>
        /// Return Yes or no
        /// </summary>
        public string YesNo()
        {
            // Accepts j or y in either case as yes and n as no, returning "Y" or "N"; any other
            // input repeats the prompt.
            var bRetValue = false;

            do
            {
                Console.WriteLine("(J)a oder (N)ein + Enter ?");
                var retVal = Console.ReadLine();
                switch (retVal.ToLower())
                {
                    case "j":
                    case "y":
                        return "Y";
                    case "n":
                        return "N";
                }
            } while (!bRetValue);

            return "";
        }
        /// <summary>
        /// Return true if Retry and Exception for Cancel
        /// </summary>
        public bool CancelOrRetry
        {
            get
            {
                string retVal = "";
                // Maps a to "C" and w to "R" and blanks anything else, so the loop repeats until
                // one of those letters is typed; "C" then throws and "R" returns true.
                do
                {
                    Console.WriteLine("(A)bbrechen oder (W)iederholen + Enter ?");
                    retVal = Console.ReadLine();
                    switch (retVal.ToLower())
                    {
                        case "a":
                            retVal = "C";
                            break;
                        case "w":
                            retVal = "R";
                            break;
                        default:
                            retVal = "";
                            break;
                    }
                } while (retVal == "");

                switch (retVal)
                {
                    case "C":
                        throw new Exception("Canceled by user !");
                    case "R":
                        return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Return true if Retry and Exception for Cancel
        /// </summary>
        public bool CancelRetryOrIgnore
        {
            get
            {
                string retVal = "";
                // Same loop with i added: cancel throws, retry returns true and ignore falls
                // through to false.
                do
                {
                    Console.WriteLine("(A)bbrechen, (W)iederholen oder (I)gnorieren + Enter ?");
                    retVal = Console.ReadLine();
                    switch (retVal.ToLower())
                    {
                        case "a":
                            retVal = "C";
                            break;
                        case "w":
                            retVal = "R";
                            break;
                        case "i":
                            retVal = "I";
                            break;
                        default:
                            retVal = "";
                            break;
                    }
                } while (retVal == "");

                switch (retVal)
                {
                    case "C":
                        throw new Exception("Canceled by user !");
                    case "R":
                        return true;
                }
                return false;
            }
        }

        /// <summary>
		/// Close the connection.
		/// </summary>
		public void AccessCloseConnection()
		{
			try
			{
				// Does nothing when no connection exists; errors from Close are swallowed, so a
				// finally block calling this does not throw.
				if (mconAccess != null)
				{
					this.mconAccess.Close();
				}
			}
			catch 
			{
			}
		}
		/// <summary>
		/// open the access connection
		/// </summary>
		/// <param name="path">Path to database</param>
		public void AccessOpenConnection(string path)
		{
			// Starts with Jet; the two-argument overload switches to ACE by itself.
			AccessOpenConnection(path,false);
		}
		/// <summary>
		/// open the access connection
		/// </summary>
		/// <param name="path">Path to database</param>
		/// <param name="boUseACE">True if we must use ACE connection (for 64bit systems)</param>
		public void AccessOpenConnection(string path,bool boUseACE)
		{
			bool boIs64 = OSInfo.Bits == 64;
            
            try
            {
                string connectionstr;
                if (!boUseACE)
                {
                    connectionstr = @"Provider=Microsoft.Jet.OLEDB.4.0;Persist Security Info=False;User ID=Admin;Data Source=" + path;
                }
                else
                {
                    connectionstr = "Provider=Microsoft.ACE.OLEDB.12.0;Persist Security Info=False;User ID=Admin;Data Source=" + path;
                }
                mconAccess = new OleDbConnection(connectionstr);
                this.mconAccess.Open();
            }
            catch(InvalidOperationException)
            {
                // An InvalidOperationException from the Jet attempt triggers one retry with ACE.
                // If ACE also fails this way, a message is printed and the method returns
                // normally, leaving a closed connection. On 64-bit systems the driver download
                // page is also opened through the shell.
                if (!boUseACE)
                {
                    AccessOpenConnection(path, true);
                }
                else
                {
                    string myMessage="Datenbank kann nicht geöffnet werden!";
                    if (boIs64)
                    {
                        myMessage = "Access " + myMessage + Environment.NewLine;
                        myMessage += "Installieren Sie bitte den ACE Treiber für 64 Bit Systeme.";
                        string linkToOpen = @"http://www.microsoft.com/downloads/details.aspx?FamilyID=C06B8369-60DD-4B64-A44B-84B371EDE16D&displayLang=de";
                        System.Diagnostics.Process.Start(linkToOpen);
                    }
                    Console.WriteLine(myMessage);
                }
            }
            catch(Exception e)
            {
                // The new exception carries only the original message, not the original exception.
                throw new Exception("Fehler beim Öffnen der Access Verbindung :\n" + e.Message);
            }
		}
		/// <summary>
		/// Ist die Datenbank Connection gäöffnet
		/// </summary>
		public bool IsConnectionOpen()
		{
			// Throws if called before AccessOpenConnection, because mconAccess is still null then.
			bool bRetValue = (mconAccess.State == System.Data.ConnectionState.Open);
			return bRetValue;
		}

		public bool ChangeColumnToNull(string sTablename, string sColumname, string sColumnType)
		{
			// Rebuilds the column in six statements: add TmpFieldName as nullable, copy the values
			// into it, drop the original, re-add the original name as nullable, copy the values
			// back, then drop TmpFieldName. Each step runs only if the previous one succeeded, and
			// the result is true only when all six did. A failure skips the rest and leaves the
			// table as the last successful step left it, for example with the original column
			// dropped and its data only in TmpFieldName.
			bool bRetValue = false;
			string sTmpFieldName = "TmpFieldName";

			Console.WriteLine("Korrigiere Spalte " + sColumname + " in Tabelle " + sTablename);
			string sSql = "ALTER TABLE " + sTablename + " ADD " + sTmpFieldName + " " + sColumnType + " NULL";
			if(ExecuteNonQuery(sSql))
			{
				sSql = "UPDATE " + sTablename + " SET " + sTmpFieldName + " = " + sColumname;
				if(ExecuteNonQuery(sSql))
				{
					sSql = "ALTER TABLE " + sTablename + " DROP " + sColumname;
					if(ExecuteNonQuery(sSql))
					{
						sSql = "ALTER TABLE " + sTablename + " ADD " + sColumname + " " + sColumnType + " NULL";
						if(ExecuteNonQuery(sSql))
						{
							sSql = "UPDATE " + sTablename + " SET " + sColumname + " = " + sTmpFieldName;
							if(ExecuteNonQuery(sSql))
							{
								sSql = "ALTER TABLE " + sTablename + " DROP " + sTmpFieldName;
								bRetValue = ExecuteNonQuery(sSql);
							}
						}
					}
				}
			}
			return bRetValue;
		}
		/// <summary>
		/// Execute a sql command - Execute and no returns
		/// </summary>
		/// <param name="sql">SQL commadn to execute</param>
		public virtual bool ExecuteNonQuery(string sql)
		{
			// Used for every ChangeColumnToNull step (no SQL echo, errors printed); an override
			// changes how all those steps run.
			return ExecuteNonQuery(sql, false, true);
		}

        /// <summary>
        /// Execute a sql command - Execute and no returns
        /// </summary>
        /// <param name="sql">SQL commadn to execute</param>
        /// <param name="bShowCommand">True if sql must execute trace</param>
        /// <param name="bShowMessage">True if error message should show</param>
        /// <returns>true if success</returns>
		public bool ExecuteNonQuery(string sql,bool bShowCommand,bool bShowMessage)
		{
            OleDbCommand myCommand =  null;
			try
			{
				if (bShowCommand)
				{
					Console.WriteLine(sql);
				}
					myCommand = this.mconAccess.CreateCommand();
					// CommandTimeout is in seconds, so a statement may run up to 500 s before it
					// is aborted.
					myCommand.CommandTimeout = 500;
					myCommand.CommandText = sql;
					myCommand.ExecuteNonQuery();
					return true;
			}
			catch(Exception e)
			{
				// Every exception becomes false, so callers see failure only through the return
				// value and the optional console message.
				if (bShowMessage)
				{
					Console.WriteLine(e.Message);
				}
				return false;
			}
            finally
            {
                if (myCommand != null)
                {
                    myCommand.Cancel();
                }
            }
		}

		/// <summary>
		/// Return the string from the resources identified by filename.
		/// </summary>
		/// <param name="filename">The filename (or resource id name)</param>
		/// <returns>The string representation of the text file</returns>
		public string GetResourceTextFile(string filename)
		{
			// Returns an empty string when the lookup throws; ResourceManager.GetString returns
			// null for a name it does not find.
			string result = string.Empty;
			//Read the embedded file 
			try
			{
				Assembly assm = this.GetType().Assembly;
				ResourceManager rm = new ResourceManager("Access2SqlServer.Properties.Resources", assm);
				result = rm.GetString(filename);
			}
			catch (Exception)
			{
			}
			return result;
		}
	}
}
