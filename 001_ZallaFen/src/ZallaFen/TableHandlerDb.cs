using System;
using System.Data;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using ZallaFen.DBConnection;

namespace ZallaFen
{
	/// <summary>
	/// Provides general Methods and Propertieses for a TableHandlerDb object.
	/// </summary>
	public class TableHandlerDb : TableHandler
	{
		// Type code name the forms assign to a data control's TypeCode (0: not checked).
		public static class enuTypeCode { public const int None = 0; }

		/// <summary>
		/// A object for storing the Database connection.
		/// </summary>
		protected IDbConnection _conDb;
		
		/// <summary>
		/// The current transaction object.
		/// </summary>
		protected IDbTransaction mTransaction;
		
		/// <summary>
		/// A Command object for accessing the current database connection.
		/// </summary>
		protected IDbCommand mCmd;

        /// <summary>
        /// Contains the ConnectionType (MSAccess, MsSqlServer).
		/// </summary>
        protected SDDBConnection.DBConnectionType mType;
		
		
		//#########################################################
		// Methods
		//#########################################################
		
		#region Constructor

		/// <summary>
		/// Creates a instance of the TableHandlerDb class with a specified Database Table.
		/// </summary>
		/// <param name="conDb">The Database connection.</param>
        public TableHandlerDb(IDbConnection conDb)
        {
            _conDb = conDb;
            mType = SDDBConnection.GetConnectionType(conDb);
            mDatabaseType = SDDBConnection.GetDatabaseFromConnection(conDb);
        }
		
		
		/// <summary>
		/// Creates a instance of the TableHandlerDb class with a specified Database Table.
		/// </summary>
		/// <param name="conDb">The Database connection.</param>
		/// <param name="transaction">The transaction instance.</param>
		public TableHandlerDb (IDbConnection conDb, IDbTransaction transaction)
		{
			_conDb = conDb;
			mTransaction = transaction;
            mType = SDDBConnection.GetConnectionType(conDb);
            mDatabaseType = SDDBConnection.GetDatabaseFromConnection(conDb);
		}
		#endregion

		#region Methods

		/// <summary>
		/// Gets the current database command
		/// </summary>
		protected IDbCommand Command
		{
			get {
				if (mCmd == null)
				{
					mCmd = _conDb.CreateCommand();
				}
				mCmd.Transaction = mTransaction;
				mCmd.Connection = _conDb;
				
				return mCmd;
			}
		}
		
		/// <summary>
		/// Gets the current database connection.
		/// </summary>
		public IDbConnection Connection
		{
			get {
                if (_conDb.State == ConnectionState.Closed)
                {
                    DialogResult buttonResult = _clsExHandler.DlgQuestion(ExHandler.enuMsgNoPs.DatabaseNotConnectedOpenDatabase, "", "", false);
                    if (buttonResult == DialogResult.Yes)
                    {
                        _conDb.Open();
                    }
                }
				return _conDb;
			}
		}

        /// <summary>
        /// Gets the DataSchema of the Table.
        /// </summary>
        public DataTable DataSchema
        {
            get
            {
                try
                {
                    return ConnectionSchemaHelper.GetSchema(_conDb, Tablename, Transaction);
                }
                catch (Exception Ex)
                {
                    _clsExHandler.HandleException(Ex, ExHandler.enuExHandling.WriteLog);
                    return null;
                }
            }
        }

		/// <summary>
		/// gets or sets the dataRow of the Table.
		/// </summary>
		public virtual DataRow dataRow
		{
			get
			{
				DataTable dtTable = DataSchema;
				DataRow dRow = dtTable.NewRow();
				
				foreach (DataColumn dColumn in dtTable.Columns)
				{
					object val = FieldValGet(dColumn.ColumnName);
					// MySQL's date columns (Allow Zero Datetime) take a date set by code as MySqlDateTime.
					if (val is DateTime && dColumn.DataType == typeof(MySql.Data.Types.MySqlDateTime))
						val = new MySql.Data.Types.MySqlDateTime((DateTime)val);
					dRow[dColumn] = val;
				}
				
				dtTable.Rows.Add(dRow);
				
				return dtTable.Rows[0];
			}
			
			set
			{
				foreach (DataColumn dColumn in value.Table.Columns)
				{
					if (FieldExists(dColumn.ColumnName))
						FieldValSet(dColumn.ColumnName, value[dColumn.ColumnName]);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the employee written to LastUser on Update.
		/// </summary>
		public object UserId { get; set; }

		/// <summary>
		/// Gets the highest value of the primary key.
		/// </summary>
		public int MaxId
		{
			get {
				try
				{
					Command.CommandText = "SELECT MAX(" + PrimaryKeyName + ") FROM " + Tablename;
					return DataHandler.CInt(Command.ExecuteScalar());
				}
				catch (Exception Ex)
				{
					_clsExHandler.HandleException(Ex, ExHandler.enuExHandling.MsgOut);
					return 0;
				}
				finally
				{
					CommandClear();
				}
			}
		}

		/// <summary>
		/// Gets the Maximum Auto ID of a Table.
		/// </summary>
		public int MaxIdAuto
		{
			get {
				try
				{
					string sSqlSelect = "SELECT MAX(IdAuto) FROM " + Tablename;
					Command.CommandText = sSqlSelect;
					
					return DataHandler.CInt(Command.ExecuteScalar());
				}
				catch (Exception Ex)
				{
					_clsExHandler.HandleException(Ex, ExHandler.enuExHandling.MsgOut);
					return 0;
				}
				finally
				{
					CommandClear();
				}
			}
		}
		
		/// <summary>
		/// Gets the next IdAuto for an Table.
		/// </summary>
		public int NextIdAuto
		{
			get {
				IDbCommand myCommand = null;
				
				try
				{
					string sSqlSelect = "SELECT MAX(IdAuto) FROM " + Tablename;
					
					myCommand = _conDb.CreateCommand();
					myCommand.Transaction = mTransaction;
					myCommand.CommandText = sSqlSelect;
					
					int iLastIdAuto = Convert.ToInt32(myCommand.ExecuteScalar());
					if (iLastIdAuto == 0)
					{
						return 1;
					}
					
					return iLastIdAuto + 1;
				}
				catch (Exception Ex)
				{
					_clsExHandler.HandleException(Ex, ExHandler.enuExHandling.MsgOut);
					return -1;
				}
				finally
				{
					if (myCommand != null)
					{
						myCommand.Cancel();
					}
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the Transaction for the Database command.
		/// </summary>
		public IDbTransaction Transaction
		{
			get {
				return mTransaction;
			}
			set {
				mTransaction = value;
			}
		}
		
		/// <summary>
		/// Gets the Connection Type for the database.
		/// </summary>
		public SDDBConnection.DBConnectionType ConnectionType
		{
			get {
				return mType;
			}
			set {
				mType = value;
			}
		}
		
		
		/// <summary>
		/// Gets the next free ID. This function is useful for saving connection strings into INI-Files.
		/// </summary>
		/// <param name="maxId">The max ID.</param>
		/// <returns></returns>
		public int NextFreeId(int maxId)
		{
			try
			{
				string sSqlSelect = "SELECT MAX(" + PrimaryKeyName + ") FROM " + Tablename + " WHERE " + PrimaryKeyName + " < " + DataHandler.CSqlVal(maxId, _arrFields[PrimaryKeyIndex].TypeCode, mDatabaseType);
				Command.CommandText = sSqlSelect;
				
				return DataHandler.CInt(Command.ExecuteScalar()) + 1;
			}
			catch (Exception Ex)
			{
				_clsExHandler.HandleException(Ex, ExHandler.enuExHandling.Rethrow);
				return 0;
			}
			finally
			{
				CommandClear();
			}
		}
		
		
		/// <summary>
		/// Gives the next free ID. This function is useful for saving connection strings into INI-Files.
		/// </summary>
		public int FreeId
		{
			get {
				return FreeIdStart(1);
			}
		}
		
		
		/// <summary>
		/// Gives the next free ID from a start value. This function is useful for saving connection strings into INI-Files.
		/// </summary>
		/// <param name="iStartvalue">The Starting value.</param>
		/// <returns></returns>
		public int FreeIdStart(int iStartvalue)
		{
			int iID = iStartvalue;
			
			try
			{
				while (Exists(iID.ToString(), ExHandler.enuExHandling.NoHandling))
					iID = iID + 1;
				
				return iID;
			}
			catch (Exception Ex)
			{
				_clsExHandler.HandleException(Ex, ExHandler.enuExHandling.Rethrow);
				return 0;
			}
		}

		/// <summary>
		/// Clears the buffered Database command.
		/// </summary>
		protected void CommandClear()
		{
			if (mCmd != null)
			{
				if (mDatabaseType == DataHandler.SupportedDatabases.vblMySql | mDatabaseType == DataHandler.SupportedDatabases.vblSqLite)
				{
					mCmd.CommandText = "";
                    mCmd.Transaction = null;
				}
				else
				{
					mCmd.Cancel();
					mCmd = null;
				}
			}
		}
		
		/// <summary>
		/// Counts the Number of Rows in a Table.
		/// </summary>
		public virtual int Count()
		{
			try
			{
				string sSqlSelect = "SELECT COUNT(*) FROM " + Tablename;
				Command.CommandText = sSqlSelect;
				
				return DataHandler.CInt(Command.ExecuteScalar());
			}
			catch (Exception Ex)
			{
				_clsExHandler.HandleException(Ex, ExHandler.enuExHandling.WriteLog);
				return 0;
			}
			finally
			{
				CommandClear();
			}
		}
		
		/// <summary>
		/// Gets the Table as a DataTable Object.
		/// </summary>
		public virtual DataTable DataTable()
		{
			try
			{
				string sSqlSelect = "SELECT * FROM " + Tablename + " ORDER BY " + PrimaryKeyName + " ASC";
				Command.CommandText = sSqlSelect;
				
				IDataAdapter da = SDDBConnection.GetAdapter(_conDb, Transaction, sSqlSelect);

				DataSet ds = new DataSet ();
				da.Fill(ds);
				
				return ds.Tables[0];
			}
			catch (Exception Ex)
			{
				_clsExHandler.ShowException(Ex);
				return null;
			}
		}
		
		/// <summary>
		/// Deletes a Record in the Table.
		/// </summary>
		/// <param name="Dialog">If true the Delete Methods opens a Dialog for Confirmation of the deleting.</param>
		/// <returns></returns>
		public virtual bool Delete (bool Dialog)
		{
			try
			{
				DialogResult Result;
				if (Dialog)
				{
					Result = _clsExHandler.DlgDeleteRecord(PrimaryKeyValue);
				}
				else
				{
					Result = DialogResult.Yes;
				}
				
				if (Result == DialogResult.Yes)
				{
					Command.CommandText = SqlDelete;
					Command.ExecuteNonQuery();
					CancelUpdate();
					IsNothing = true;
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception Ex)
			{
				_clsExHandler.HandleException(Ex, ExHandler.enuExHandling.MsgOut);
				return false;
			}
			finally
			{
				CommandClear();
			}
		}
		
		/// <summary>
		/// Checks if the Record exists or not. If it exists it returns true, else it returns false.
		/// </summary>
		/// <param name="ID">The ID as a String. The ID will not saftied against SQL-Injection.</param>
		/// <param name="OnEx">The ExHandling Behavoir.</param>
		public virtual bool Exists(string ID, ExHandler.enuExHandling OnEx)
		{
			try
			{
				string sVal = DataHandler.CSqlVal(ID, _arrFields[PrimaryKeyIndex].TypeCode, mDatabaseType).ToString();
				string sSqlSelect = "SELECT COUNT(*) FROM " + Tablename + " WHERE " + PrimaryKeyName + "=" + sVal;
				Command.CommandText = sSqlSelect;
				
				int iCount = Convert.ToInt32(Command.ExecuteScalar());
				return iCount != 0;
			}
			catch (Exception Ex)
			{
				_clsExHandler.HandleException(Ex, OnEx);
				return false;
			}
			finally
			{
				CommandClear();
			}
		}
		
		/// <summary>
		/// Finds the Previous Record in the Table.
		/// </summary>
		/// <param name="sID">The ID as a String. The ID will not saftied against SQL-Injection.</param>
		/// <param name="iOnEx">The ExHandling Behavoir.</param>
		public bool FindPrevious(string sID, ExHandler.enuExHandling iOnEx)
		{
			return Locate(sID, TableHandler.enuMoveDirections.FindFirst, iOnEx);
		}
		
		/// <summary>
		/// Finds the Next Record in the Table.
		/// </summary>
		/// <param name="sID">The ID as a String. The ID will not saftied against SQL-Injection.</param>
		/// <param name="iOnEx">The ExHandling Behavoir.</param>
		public bool FindNext(string sID, ExHandler.enuExHandling iOnEx)
		{
			return Locate(sID, TableHandler.enuMoveDirections.FindNext, iOnEx);
		}

		/// <summary>
		/// Fills the field array with the values from the IDataReader object.
		/// </summary>
		/// <param name="dr">The DataReader object which includes the results.</param>
		protected void FillFieldArray(System.Data.IDataReader dr)
		{
			for (int i = 0; i <= dr.FieldCount - 1; i++)
			{
				if (Convert.IsDBNull(dr.GetValue(i)))
				{
					if (_arrFields[i].TypeCode == DataTypes.enuSDTypeCodes.SingleValue |
					    _arrFields[i].TypeCode == DataTypes.enuSDTypeCodes.LongValue | 
					    _arrFields[i].TypeCode == DataTypes.enuSDTypeCodes.DoubleValue |
					    _arrFields[i].TypeCode == DataTypes.enuSDTypeCodes.SingleRangeValue |
					    _arrFields[i].TypeCode == DataTypes.enuSDTypeCodes.LongRangeValue | 
					    _arrFields[i].TypeCode == DataTypes.enuSDTypeCodes.DoubleRangeValue | 
					    _arrFields[i].TypeCode == DataTypes.enuSDTypeCodes.IntValue)
					{
						_arrFields[i].Val = 0;
					}
					else
					{
						_arrFields[i].Val = dr.GetValue(i);
					}
				}
				else
				{
					_arrFields[i].Val = dr.GetValue(i);
				}

				_arrFields[i].ValChanged = false;
			}
			
			_iEditMode = enuEditModes.EditModeNone;
			mbIsNothing = false;
		}
		
        /// <summary>
        /// Initializes the TableHandlerDb
        /// </summary>
        /// <param name="Tablename">The Name of the Table.</param>
        public void Init(string Tablename)
		{
			_sTablename = Tablename;

            InitializeFieldArray(ConnectionSchemaHelper.GetSchema(_conDb, Tablename, Transaction));
		}
		
		/// <summary>
		/// Locates a Record in the Table.
		/// </summary>
		/// <param name="sVal">The ID as a String. The ID will not saftied against SQL-Injection.</param>
		/// <param name="iDirection">The Direction for locating the Record <see cref="ZallaFen.TableHandler.enuMoveDirections">enuMoveDirections</see>.</param>
		/// <param name="iOnEx">The ExHandling Behavoir <see cref="ZallaFen.ExHandler.enuExHandling">enuExHandling</see></param>
		/// <returns></returns>
		public virtual bool Locate(string sVal, TableHandler.enuMoveDirections iDirection, ExHandler.enuExHandling iOnEx)
		{
			IDataReader dr = null;

			try
			{
				string sSqlSelect = "";
				string sPKName = PrimaryKeyName;
				DataTypes.enuSDTypeCodes iPKType = _arrFields[PrimaryKeyIndex].TypeCode;

				string SqlVal = DataHandler.CSqlVal(sVal, iPKType, mDatabaseType).ToString();

				switch (iDirection)
				{
					case enuMoveDirections.FindFirst:
						if(mDatabaseType == DataHandler.SupportedDatabases.vblMsSqlServer | mDatabaseType == DataHandler.SupportedDatabases.vblMsSqlNative | mDatabaseType == DataHandler.SupportedDatabases.vblMsAccess)
						{
							sSqlSelect = "SELECT TOP 1 * FROM " + Tablename + " WHERE " + sPKName + " <= " + SqlVal + " ORDER BY " + sPKName + " DESC";
						}
						else if (mDatabaseType == DataHandler.SupportedDatabases.vblMySql | mDatabaseType == DataHandler.SupportedDatabases.vblSqLite)
						{
							sSqlSelect = "SELECT * FROM " + Tablename + " WHERE " + sPKName + " <= " + SqlVal + " ORDER BY " + sPKName + " DESC LIMIT 1";
						}
						break;
					case enuMoveDirections.FindNext:
						if(mDatabaseType == DataHandler.SupportedDatabases.vblMsSqlServer | mDatabaseType == DataHandler.SupportedDatabases.vblMsSqlNative | mDatabaseType == DataHandler.SupportedDatabases.vblMsAccess)
						{
							sSqlSelect = "SELECT TOP 1 * FROM " + Tablename + " WHERE " + sPKName + " >= " + SqlVal + " ORDER BY " + sPKName + " ASC";
						}
						else if (mDatabaseType == DataHandler.SupportedDatabases.vblMySql | mDatabaseType == DataHandler.SupportedDatabases.vblSqLite)
						{
							sSqlSelect = "SELECT * FROM " + Tablename + " WHERE " + sPKName + " >= " + SqlVal + " ORDER BY " + sPKName + " ASC LIMIT 1";
						}
						break;
					case enuMoveDirections.MoveFirst:
						if(mDatabaseType == DataHandler.SupportedDatabases.vblMsSqlServer | mDatabaseType == DataHandler.SupportedDatabases.vblMsSqlNative | mDatabaseType == DataHandler.SupportedDatabases.vblMsAccess)
						{
							sSqlSelect = "SELECT TOP 1 * FROM " + Tablename + " ORDER BY " + sPKName + " ASC";
						}
						else if (mDatabaseType == DataHandler.SupportedDatabases.vblMySql | mDatabaseType == DataHandler.SupportedDatabases.vblSqLite)
						{
							sSqlSelect = "SELECT * FROM " + Tablename + " ORDER BY " + sPKName + " ASC LIMIT 1";
						}
						break;
					case enuMoveDirections.MovePrevious:
						if(mDatabaseType == DataHandler.SupportedDatabases.vblMsSqlServer | mDatabaseType == DataHandler.SupportedDatabases.vblMsSqlNative | mDatabaseType == DataHandler.SupportedDatabases.vblMsAccess)
						{
							sSqlSelect = "SELECT TOP 1 * FROM " + Tablename + " WHERE " + sPKName + " < " + SqlVal + " ORDER BY " + sPKName + " DESC";
						}
						else if (mDatabaseType == DataHandler.SupportedDatabases.vblMySql | mDatabaseType == DataHandler.SupportedDatabases.vblSqLite)
						{
							sSqlSelect = "SELECT * FROM " + Tablename + " WHERE " + sPKName + " < " + SqlVal + " ORDER BY " + sPKName + " DESC LIMIT 1";
						}
						break;
					case enuMoveDirections.MoveNext:
						if(mDatabaseType == DataHandler.SupportedDatabases.vblMsSqlServer | mDatabaseType == DataHandler.SupportedDatabases.vblMsSqlNative | mDatabaseType == DataHandler.SupportedDatabases.vblMsAccess)
						{
							sSqlSelect = "SELECT TOP 1 * FROM " + Tablename + " WHERE " + sPKName + " > " + SqlVal + " ORDER BY " + sPKName + " ASC";
						}
						else if (mDatabaseType == DataHandler.SupportedDatabases.vblMySql | mDatabaseType == DataHandler.SupportedDatabases.vblSqLite)
						{
							sSqlSelect = "SELECT * FROM " + Tablename + " WHERE " + sPKName + " > " + SqlVal + " ORDER BY " + sPKName + " ASC LIMIT 1";
						}
						break;
					case enuMoveDirections.MoveLast:
						if(mDatabaseType == DataHandler.SupportedDatabases.vblMsSqlServer | mDatabaseType == DataHandler.SupportedDatabases.vblMsSqlNative | mDatabaseType == DataHandler.SupportedDatabases.vblMsAccess)
						{
							sSqlSelect = "SELECT TOP 1 * FROM " + Tablename + " ORDER BY " + sPKName + " DESC";
						}
						else if (mDatabaseType == DataHandler.SupportedDatabases.vblMySql | mDatabaseType == DataHandler.SupportedDatabases.vblSqLite)
						{
							sSqlSelect = "SELECT * FROM " + Tablename + " ORDER BY " + sPKName + " DESC LIMIT 1";
						}
						break;
					default:
						if(mDatabaseType == DataHandler.SupportedDatabases.vblMsSqlServer | mDatabaseType == DataHandler.SupportedDatabases.vblMsSqlNative | mDatabaseType == DataHandler.SupportedDatabases.vblMsAccess)
						{
							sSqlSelect = "SELECT TOP 1 * FROM " + Tablename + " WHERE " + sPKName + "=" + SqlVal;
						}
						else if (mDatabaseType == DataHandler.SupportedDatabases.vblMySql | mDatabaseType == DataHandler.SupportedDatabases.vblSqLite)
						{
							sSqlSelect = "SELECT * FROM " + Tablename + " WHERE " + sPKName + "=" + SqlVal + " LIMIT 1";
						}
						break;
				}
				
				Command.CommandText = sSqlSelect;
                dr = Command.ExecuteReader(CommandBehavior.SingleRow);
				
				if (dr.Read())
				{
					FillFieldArray(dr);
					CancelUpdate();
					IsNothing = false;
					dr.Close();
					return true;
				}
				dr.Close();
				if (iDirection == TableHandler.enuMoveDirections.MoveTo)
				{
					_clsExHandler.ThrowException(ExHandler.enuMsgNoPs.RecordNotFound, sVal, Tablename);
				}
				else
				{
					_clsExHandler.ThrowException(ExHandler.enuMsgNoPs.RecordNavigationOnLimit);
				}
				return false;
			}
			catch (Exception Ex)
			{
				_clsExHandler.HandleException(Ex, iOnEx);
				return false;
			}
			finally
			{
				if (dr != null) dr.Close();
				CommandClear();
			}
		}
		
		/// <summary>
		/// Moves to the First Row in the Table.
		/// </summary>
		/// <param name="iOnEx">The ExHandling Behavor <see cref="ZallaFen.ExHandler.enuExHandling">enuExHandling</see></param>
		public bool MoveFirst(ExHandler.enuExHandling iOnEx)
		{
			return Locate("", TableHandler.enuMoveDirections.MoveFirst, iOnEx);
		}
		
		/// <summary>
		/// Moves to the Previous Row in the Table.
		/// </summary>
		/// <param name="sID">The ID as a String. The ID will not saftied against SQL-Injection.</param>
		/// <param name="iOnEx">The ExHandling Behavor <see cref="ZallaFen.ExHandler.enuExHandling">enuExHandling</see></param>
		public bool MovePrevious(string sID, ExHandler.enuExHandling iOnEx)
		{
			return Locate(sID, TableHandler.enuMoveDirections.MovePrevious, iOnEx);
		}
		
		/// <summary>
		/// Moves to the Next Row in the Table.
		/// </summary>
		/// <param name="sID">The ID as a String. The ID will not saftied against SQL-Injection.</param>
		/// <param name="iOnEx">The ExHandling Behavor <see cref="ZallaFen.ExHandler.enuExHandling">enuExHandling</see></param>
		public bool MoveNext(string sID, ExHandler.enuExHandling iOnEx)
		{
			return Locate(sID, TableHandler.enuMoveDirections.MoveNext, iOnEx);
		}
		
		/// <summary>
		/// Moves to the Last Row in the Table.
		/// </summary>
		/// <param name="iOnEx">The ExHandling Behavor <see cref="ZallaFen.ExHandler.enuExHandling">enuExHandling</see></param>
		public bool MoveLast(ExHandler.enuExHandling iOnEx)
		{
			return Locate("", TableHandler.enuMoveDirections.MoveLast, iOnEx);
		}
		
		/// <summary>
		/// Reads a Record in the Table.
		/// </summary>
		/// <param name="sID">The ID as a String. The ID will not saftied against SQL-Injection.</param>
		/// <param name="iOnEx">The ExHandling Behavor <see cref="ZallaFen.ExHandler.enuExHandling">enuExHandling</see></param>
		public virtual bool Read(string sID, ExHandler.enuExHandling iOnEx)
		{
			return Locate(sID, TableHandler.enuMoveDirections.MoveTo, iOnEx);
		}

		// The forms without an ExHandling: errors are shown.
		public bool Read(string sID) { return Read(sID, ExHandler.enuExHandling.Standard); }
		public bool Locate(string sVal) { return Locate(sVal, TableHandler.enuMoveDirections.MoveTo, ExHandler.enuExHandling.Standard); }
		public bool MoveFirst() { return MoveFirst(ExHandler.enuExHandling.Standard); }
		public bool MovePrevious(object sID) { return MovePrevious(Convert.ToString(sID), ExHandler.enuExHandling.Standard); }
		public bool MoveNext(object sID) { return MoveNext(Convert.ToString(sID), ExHandler.enuExHandling.Standard); }
		// Without the confirmation dialog: the callers ask before.
		public bool Delete() { return Delete(false); }
		
		/// <summary>
		/// Updates the Table.
		/// </summary>
		public virtual void Update()
		{

			try
			{
				string sSql = SqlCommand;
				if (sSql != "")
				{
					// The display texts for infinite and undefined values are stored as 0; quoted texts keep them.
					sSql = System.Text.RegularExpressions.Regex.Replace(sSql, @"'(?:[^']|'')*'|-?unendlich|n\. def\.", m => m.Value.StartsWith("'") ? m.Value : "0");
					
					Command.CommandText = sSql;
					Command.ExecuteNonQuery();
					
					_iEditMode = TableHandler.enuEditModes.EditModeUpdate;
				}
			}
			catch (Exception Ex)
			{
				_clsExHandler.HandleException(Ex, ExHandler.enuExHandling.MsgOut);
			}
			finally
			{
				CommandClear();
			}
		}

        /// <summary>
        /// Exports the Table to XML.
        /// </summary>
        /// <param name="Path">The Path were the file will be saved.</param>
		public virtual void ExportToXML(string Path)
		{
		    XmlDocument xmlDoc = null;	
			try
			{
				if(File.Exists(Path)) File.Delete(Path);
				
                xmlDoc = new XmlDocument();
				XmlTextWriter XmlWr = new XmlTextWriter(Path, System.Text.Encoding.UTF8) {Formatting = Formatting.Indented, };
				XmlWr.WriteStartDocument();
				XmlWr.WriteComment("Diese Datei wurde mit dem Programm ZenlaVik erstellt.");
				XmlWr.WriteComment("Sie finden uns unter www.app-vendor.example");
				XmlWr.WriteComment("");
				XmlWr.WriteStartElement("ZenlaVik");
				XmlWr.Close();
				
				xmlDoc.Load(Path);
				XmlNode rootNode = xmlDoc.DocumentElement;
				
				XmlNode tableNode;
                XmlNode metaNode;
                XmlNode fieldNode;
				XmlAttribute attr;
				
                tableNode = xmlDoc.CreateNode(XmlNodeType.Element, Tablename, "");
                rootNode.AppendChild(tableNode);

                metaNode = xmlDoc.CreateNode(XmlNodeType.Element, "MetaDatas", "");
                tableNode.AppendChild(metaNode); 
				
                for (int i = 0; i < _arrFields.Length; i++)
                {
                    if (_arrFields[i].PrimaryKey)
                    {
                        fieldNode = xmlDoc.CreateNode(XmlNodeType.Element, "PrimaryKey", "");
                        attr = xmlDoc.CreateAttribute(_arrFields[i].Fieldname);
                        attr.Value = DataHandler.CString(_arrFields[i].Val);
                        fieldNode.Attributes.Append(attr);
                        metaNode.AppendChild(fieldNode); 
                    }
                }

                metaNode = xmlDoc.CreateNode(XmlNodeType.Element, "Datas", "");
                tableNode.AppendChild(metaNode);

				for (int i = 0; i < _arrFields.Length; i++)
				{
                    fieldNode = xmlDoc.CreateNode(XmlNodeType.Element, _arrFields[i].Fieldname, "");
                    attr = xmlDoc.CreateAttribute("Value");
                    attr.Value = DataHandler.CString(_arrFields[i].Val);
                    fieldNode.Attributes.Append(attr);
                    metaNode.AppendChild(fieldNode); 
				}
				
				xmlDoc.Save(Path);
			}
			catch (Exception Ex)
			{
				_clsExHandler.HandleException(Ex, ExHandler.enuExHandling.MsgOut);
			}
			finally
			{
				if (xmlDoc != null)
                {
                    xmlDoc.Save(Path);
                }
			}
		}
		#endregion
	}
}
