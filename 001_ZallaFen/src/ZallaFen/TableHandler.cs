/*
 * Base class for one record of a database table. It holds the record as an array of field structs
 * that pairs each column's schema with its current value and a changed flag. A subclass builds
 * that array from a schema DataTable through InitializeFieldArray and sets the table name. Add,
 * Edit and Duplicate switch the edit mode that SqlCommand uses to choose between INSERT and UPDATE
 * text. That text is built from changed fields, key fields and the database type's quoting. Values
 * move between the record and Windows Forms controls as ParamString text, matched through each
 * control's DataField property.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

using ZallaFen;


namespace ZallaFen
{
	/// <summary>
	/// basic Table Manipulation class.
	/// </summary>
	public abstract class TableHandler
	{
		#region Public Properties

		#region FieldArray
		/// <summary>
		/// Returns the field array.
		/// </summary>
		public udtField[] FieldArray
		{
			get{return _arrFields;}
		}
        #endregion FieldArray

        #region DefaultFieldString
        /// <summary>
        /// The string uses raw defaults rather than formatted current values. For example, fields
        /// Id (default 0) and Name (default "") give "Id=0|Name=".
        /// </summary>
        public virtual ParamString DefaultParamString
        {
            get
            {
                StringBuilder sbFieldString = new StringBuilder("");
                for (int i = 0; i < _arrFields.Length; i++)
                {
                    if (sbFieldString.Length != 0) sbFieldString.Append("|");
                    sbFieldString.Append(_arrFields[i].Fieldname + "=" + _arrFields[i].DefaultVal);
                }
                return new ParamString(sbFieldString.ToString());
            }
        }
        #endregion DefaultFieldString

		#region EditMode
		/// <summary>
		/// EditMode decides what SqlCommand returns: nothing, an UPDATE or an INSERT.
		/// </summary>
		public enuEditModes	EditMode
		{
			get{return _iEditMode;}
			set{_iEditMode = value;}
		}
		#endregion EditMode

		#region IsNothing
		/// <summary>
		/// This is true until Add or Duplicate loads a record; while it is true, Edit does nothing
		/// and IsUpdateable is false.
		/// </summary>
		public bool IsNothing
		{
			get{return mbIsNothing;}
			set{mbIsNothing = value;}
		}
		#endregion IsNothing

		#region IsModified
		/// <summary>
		/// returns true if record is modified.
		/// </summary>
		public bool IsModified
		{
			// The getter is true as soon as any field's ValChanged is set. The setter writes the
			// same value into every field, so assigning false marks the record as saved.
			get
			{
				//Prüfung nach geaenderten Datenfeldern
				bool bRet = false;
				for (int i = 0; i < _arrFields.Length; i++)
				{
					if(_arrFields[i].ValChanged)
					{
						bRet = true;
						break;
					}
				}
				return bRet;
			}
			set
			{
				//Ruecksetzen der einzelnen Feldstatus
				for (int i = 0; i < _arrFields.Length; i++)
				{
					_arrFields[i].ValChanged = value;
				}
			}
		}

		#endregion IsModified

		#region IsUpdateable
		/// <summary>
		/// The record is updateable only when it holds data and is in add or update mode.
		/// </summary>
		public bool IsUpdateable
		{
			get 
			{
				if(IsNothing || _iEditMode == enuEditModes.EditModeNone) return false;
				else return true;
			}
		}
		#endregion IsUpdateable

		#region ParamString
		/// <summary>
		/// The getter formats each current value by its TypeCode through DataHandler.FormatValue.
		/// The setter applies only keys that name a field and ignores the rest. It goes through
		/// FieldValSet, so change tracking and the key-field rule in update mode still apply.
		/// </summary>
		public virtual ParamString ParamString
		{
			get
			{
				StringBuilder	sbFieldstring = new StringBuilder("");

				for (int i=0; i < _arrFields.Length; i++)
				{
					if (sbFieldstring.Length != 0) sbFieldstring.Append("|");
					sbFieldstring.Append(_arrFields[i].Fieldname + "=" + DataHandler.FormatValue(_arrFields[i].Val, _arrFields[i].TypeCode));
				}
				return new ParamString(sbFieldstring.ToString());
			}
			set
			{
				ParamString ps = value; 
				foreach (string sKey in ps.Fieldnames) 
				{
					if (FieldExists(sKey)) FieldValSet(sKey, ps.GetValue(sKey)); 
				}
			}
		}
		#endregion ParamString

        #region PrimaryKeyIndex
        /// <summary>
        /// This returns the first key field's index, or -1 when the table has no key.
        /// </summary>
        protected int PrimaryKeyIndex
        {
            get
            {
                for (int i = 0; i < _arrFields.Length; i++)
                {
                    if (_arrFields[i].PrimaryKey)
                        return i;
                }
                return -1;
            }
        }
        #endregion PrimaryKeyIndex

        #region PrimaryKeyName
        /// <summary>
        /// erstes Primaerschluesselfeld.
        /// </summary>
        protected string PrimaryKeyName
        {
            get
            {
                for (int i=0; i < _arrFields.Length; i++)
                {
                    if (_arrFields[i].PrimaryKey)
                        return _arrFields[i].Fieldname;
                }
                return "";
            }
        }
        #endregion PrimaryKeyName

        #region PrimaryKeyValue
        /// <summary>
        /// Alle Primaerschluesselwerte.
        /// Trenner "-"
        /// </summary>
        protected string PrimaryKeyValue
		{
			// All key values are joined with "-". For example, keys 12 and "A" give "12-A", and a
			// table with no key gives "".
			get
			{
				string sPkVal="";
				for (int i=0; i < _arrFields.Length; i++)
				{
					if (_arrFields[i].PrimaryKey)
					{
                        if (sPkVal!="") sPkVal += "-";
						sPkVal += DataHandler.CString(_arrFields[i].Val);
					}
				}
				return sPkVal;
			}
		}
        #endregion PrimaryKeyValue

        #region Tablename
        public string Tablename
		{
			get{return _sTablename;}
		}
        #endregion Tablename

        #endregion Public Properties


        #region Public Methods

        #region Add
        /// <summary>
        /// initializes fields with default values. 
        /// </summary>
        public virtual void Add()
		{
			// Every field is reset to its default, which InitializeFieldArray set to 0 for numeric
			// and boolean fields. ValChanged flags are left as they were.
			for (int i = 0; i < _arrFields.Length; i++)
			{
				_arrFields[i].Val = _arrFields[i].DefaultVal;
			}
			_iEditMode = enuEditModes.EditModeAdd;
			mbIsNothing = false;
		}
        #endregion Add

        #region CancelUpdate
        public void CancelUpdate()
		{
			this._iEditMode = enuEditModes.EditModeNone;
		}
        #endregion CancelUpdate

        #region Duplicate
        /// <summary>
        /// The current values are kept and only the mode switches to add, so the next SqlCommand
        /// inserts a copy. With no record loaded, it falls back to Add.
        /// </summary>
        public virtual void Duplicate()
		{
			if (IsNothing)
			{
				Add();
				return;
			}

			this._iEditMode = enuEditModes.EditModeAdd;
			this.mbIsNothing = false; 
		}
        #endregion Duplicate

        #region Edit
        /// <summary>
        /// Nothing happens when no record is loaded, so the mode stays as it was.
        /// </summary>
        public virtual void Edit()
		{
			if (!IsNothing)
			{
				this._iEditMode = enuEditModes.EditModeUpdate;
			}
		}
        #endregion Edit

        #region FieldIsPrimaryKey
        /// <summary>
        /// There is no range check: an index outside the array throws.
        /// </summary>
        public virtual bool FieldIsPrimaryKey(int fieldIndex)
		{
			return 	_arrFields[fieldIndex].PrimaryKey;
		}
        #endregion FieldIsPrimaryKey

        #region FieldExists
        public virtual bool FieldExists(string Fieldname)
		{
			if (FieldIndex(Fieldname) == -1)
			{
				return false;
			}
			else
			{
				return true;
			}
		}
        #endregion FieldExists

        #region FieldIndex
        public virtual int FieldIndex(string Fieldname)
		{
            return FieldIndex(Fieldname, false);
		}
        /// <summary>
        /// The name comparison is exact and case-sensitive.
        /// </summary>
        public virtual int FieldIndex(string fieldname, bool throwException)
        {
            for (int i = 0; i < _arrFields.Length; i++)
            {
                if (_arrFields[i].Fieldname == fieldname) return i;
            }
            // The error is reported through _clsExHandler; if that call returns, -1 is still
            // returned.
            if (throwException)
                _clsExHandler.ThrowException(ExHandler.enuMsgNoPs.exMsg888,
                                             "Feld " + Tablename + "." + fieldname + " existiert nicht ! Bitte überprüfen Sie die Datenbank.");
            return -1;
        }

        #endregion FieldIndex

        #region FieldDataType
        public virtual DataTypes.enuSDTypeCodes FieldDataType(string fieldname)
        {
            // This uses the reporting lookup, so an unknown field name is reported through
            // _clsExHandler before the array is indexed.
            int iFieldIndex = FieldIndex(fieldname, true);
            return _arrFields[iFieldIndex].TypeCode;
        }
        public virtual string FieldDataTypeString(string fieldname)
        {
            int iFieldIndex = FieldIndex(fieldname, true);
            return _arrFields[iFieldIndex].TypeString;
        }
        #endregion FieldDataType

        #region FieldMaxLength
        public virtual int FieldMaxLength(string fieldname)
        {
            int iFieldIndex = FieldIndex(fieldname, true);
            return _arrFields[iFieldIndex].MaxLength;
        }
        #endregion FieldMaxLength

        #region FieldValGet
        /// <summary>
        /// An unknown field is reported through _clsExHandler; if that returns, an empty string
        /// comes back instead of a value.
        /// </summary>
        public virtual object FieldValGet(string Fieldname)
		{
            if (FieldIndex(Fieldname) == -1)
            {
                _clsExHandler.ThrowException(ExHandler.enuMsgNoPs.exMsg888, 
                    "Feld " + Tablename + "." + Fieldname + " existiert nicht ! Bitte überprüfen Sie die Datenbank.");
                return "";
            }
            else
            {
			    return _arrFields[FieldIndex(Fieldname)].Val;
            }
		}
        #endregion FieldValGet

        #region FieldValGetF
        /// <summary>
        /// An unknown name goes through FieldValGet so the same error is reported. Otherwise the
        /// field's own FormatString, if one is set, takes precedence over formatting by TypeCode.
        /// </summary>
        public virtual string FieldValGetF (string Fieldname)
		{
            int iFieldIndex = FieldIndex(Fieldname);
            if (iFieldIndex == -1)
			{
                return DataHandler.CString(FieldValGet(Fieldname));
			}
            else
            {           
                if (_arrFields[iFieldIndex].FormatString == "")
                {
                    return DataHandler.FormatValue(_arrFields[iFieldIndex].Val, _arrFields[iFieldIndex].TypeCode);
                }
                else
                {
                    return DataHandler.FormatValue(_arrFields[iFieldIndex].Val, _arrFields[iFieldIndex].FormatString);
                }
            }

        }
        #endregion FieldValGetF

        #region InitializeFieldArray
        /// <summary>
        /// Legt das Feldarray aus den Spalten einer Tabelle an.
        /// </summary>
        /// <param name="dt">Tabelle mit Schemainformationen.</param>
        protected void InitializeFieldArray(DataTable dt)
        {
            // udtField is a struct, so each entry is filled in place through its array index.
            // Copying it to a local and assigning there would leave the array unchanged.
            _arrFields = new udtField[dt.Columns.Count];
            DataColumnCollection columns = dt.Columns;
            int i = 0;
            foreach (DataColumn col in columns)
            {
                _arrFields[i].Fieldname = col.ColumnName;
                _arrFields[i].DefaultVal = col.DefaultValue;
                _arrFields[i].AllowNull = col.AllowDBNull;
                // Auto-increment columns become read-only, so SqlInsert and SqlUpdate never write
                // them.
                _arrFields[i].ReadOnly = col.AutoIncrement;
                // A field counts as a primary key when its column is Unique. This drives SqlWhere,
                // SqlUpdate and key-change handling.
                _arrFields[i].PrimaryKey = col.Unique;
                _arrFields[i].ValChanged = false;
                _arrFields[i].MaxLength = col.MaxLength;
                _arrFields[i].FormatString = "";
                _arrFields[i].TypeString = col.DataType.Name;
                // Nullable DateTime columns (MySqlDateTime on MySQL with Allow Zero Datetime) get
                // their own type code; all other types are mapped by system type.
                if ((col.DataType.Name == "DateTime" || col.DataType.Name == "MySqlDateTime") && col.AllowDBNull)
                {
                    _arrFields[i].TypeCode = DataTypes.enuSDTypeCodes.DateTimeNullable;
                }
                else
                {
                    _arrFields[i].TypeCode = DataHandler.CSystem2SDType(col.DataType);
                }
                // Numeric and boolean fields always default to 0, replacing the column's own
                // default. For example, an Int32 "Quantity" column gets DefaultVal 0 even if the
                // schema gave DBNull.
                if (_arrFields[i].TypeCode == DataTypes.enuSDTypeCodes.Boolean ||
                    _arrFields[i].TypeCode == DataTypes.enuSDTypeCodes.Int16 ||
                    _arrFields[i].TypeCode == DataTypes.enuSDTypeCodes.Int32 ||
                    _arrFields[i].TypeCode == DataTypes.enuSDTypeCodes.Int64 ||
                    _arrFields[i].TypeCode == DataTypes.enuSDTypeCodes.Single ||
                    _arrFields[i].TypeCode == DataTypes.enuSDTypeCodes.Double ||
                    _arrFields[i].TypeCode == DataTypes.enuSDTypeCodes.Decimal)
                {
                    _arrFields[i].DefaultVal = 0;
                }
                i++;
            }
        }
        #endregion InitializeFieldArray

        #region FieldValSet
        public virtual bool FieldValSet(string Fieldname, object Val)
        {
            return (FieldValSet(FieldIndex(Fieldname), Val));
        }

		/// <summary>
		/// set specified field value.
		/// </summary>
		/// <remarks>
		/// Die Aenderung eines Primaerschluesselwertes im Bearbeitungsmodus wird in das Feld "NewKeyVal" geschrieben.
		/// Bei normalen Feldern wird in Feld "Val" geschrieben. 
		/// Die Return Variable kennzeichnet, ob der Wert gesetzt werden konnte.
		/// </remarks>
		/// <param name="fieldIndex">field index.</param>
		/// <param name="Val">new value.</param>
		public virtual bool FieldValSet(int fieldIndex, object Val)
		{
			// The method returns false for a null value or index -1, and also when an exception is
			// swallowed.
			bool bRet = false; 
			try
			{
				if (Val != null && fieldIndex != -1)
				{
					// Values are compared as strings, so a value with the same text counts as
					// unchanged. That case still returns true but leaves ValChanged alone.
					if(DataHandler.CString(_arrFields[fieldIndex].Val) != DataHandler.CString(Val))
					{
						if (this.EditMode == enuEditModes.EditModeUpdate && FieldIsPrimaryKey(fieldIndex))
						{
							// In update mode a new key value is kept apart in NewKeyVal. Val keeps
							// the old key, so SqlUpdate can still find the stored row in its WHERE
							// clause.
							_arrFields[fieldIndex].NewKeyVal = Val;
						}
						else
						{
							_arrFields[fieldIndex].Val = Val;
						}
						_arrFields[fieldIndex].ValChanged = true;
					}
					bRet = true;
				}
			}
			catch{}
			return bRet;
		}
        #endregion FieldValSet

        #region Screen
        /// <summary>
        /// Container controls are searched recursively. Other controls are filled only when their
        /// DataField names a field of this table.
        /// </summary>
        public virtual void DisplayAtControl(Control ctl)
        {
            // Only the controls bound to this table's fields take its values: a box of another table in the
            // same frame (the contact's address number beside the address) keeps its text.
            foreach (Control x in ctl.Controls)
            {
                System.Reflection.PropertyInfo pi = x.GetType().GetProperty("DataField");
                if (ScreenHandler.IsContainerControl(x)) DisplayAtControl(x);
                else if (pi != null && FieldIndex(DataHandler.CString(pi.GetValue(x, null))) >= 0) ScreenHandler.DisplayParamStringAtControl(x, ParamString);
            }
        }

        /// <summary>
        /// The current values are read first, the controls overwrite them, and the result is
        /// assigned back. The ParamString setter then marks only the values that really differ as
        /// changed.
        /// </summary>
        public virtual void AcceptFromControl(Control ctl)
        {
            ParamString ps = ParamString;
            ScreenHandler.AcceptParamStringFromControl(ctl, ps);
            ParamString = ps;
        }

        /// <summary>
        /// Limits the text controls bound to a text field (DataField) to the field's length.
        /// </summary>
        public virtual void SetupControl(Control ctl)
        {
            // Every child is processed and then descended into, containers included.
            foreach (Control x in ctl.Controls)
            {
                System.Reflection.PropertyInfo pi = x.GetType().GetProperty("DataField");
                int i = pi == null ? -1 : FieldIndex(DataHandler.CString(pi.GetValue(x, null)));
                if (i >= 0 && _arrFields[i].TypeString == "String" && _arrFields[i].MaxLength > 0)
                {
                    System.Reflection.PropertyInfo pp = Array.Find(x.GetType().GetProperties(), p => p.Name == "Properties"); // editors hide Properties with "new": each returns the one item
                    object target = pp != null ? pp.GetValue(x, null) : x;
                    System.Reflection.PropertyInfo ml = target.GetType().GetProperty("MaxLength");
                    // MaxLength is set only when the property exists, is writable and is an int.
                    if (ml != null && ml.CanWrite && ml.PropertyType == typeof(int)) ml.SetValue(target, _arrFields[i].MaxLength, null);
                }
                SetupControl(x);
            }
        }

        /// <summary>
        /// Masks a search text for a LIKE '...' literal: quotes doubled, backslashes doubled.
        /// </summary>
        public static string EscapeLikeValue(string value)
        {
            // Backslashes are doubled before quotes are doubled. For example, O'Neil\x becomes
            // O''Neil\\x. A null or empty value gives "".
            return string.IsNullOrEmpty(value) ? "" : value.Replace("\\", "\\\\").Replace("'", "''");
        }
        #endregion Screen

        #region SqlCommand
        /// <summary>
        /// No edit mode gives an empty string, add mode gives SqlInsert, and any other mode gives
        /// SqlUpdate.
        /// </summary>
        public virtual string SqlCommand
		{
			get
			{
				if (EditMode == enuEditModes.EditModeNone)
					return "";
				else
				{
					if (EditMode == enuEditModes.EditModeAdd)
						return SqlInsert;
					else
						return SqlUpdate;
				}
			}
		}
        #endregion SqlCommand

        #region SqlDelete
        public virtual string SqlDelete
		{
			get
			{
				// With no key field SqlWhere is empty, so no statement is returned.
				string sSqlWhere = SqlWhere;
				if (sSqlWhere == "") return "";
				return "DELETE FROM " + Tablename + sSqlWhere;
			}
		}
        #endregion SqlDelete

        #region SqlInsert
        /// <summary>
        /// Read-only fields and fields holding null or DBNull are left out, so the database applies
        /// its own defaults. The column list and the value list skip the same fields, so they stay
        /// aligned.
        /// </summary>
        public virtual string SqlInsert
		{
			get
			{
				object sNewVal;
				string sSql;
				sSql = "INSERT INTO " + Tablename + " (";
				for (int i = 0; i < _arrFields.Length; i++)
				{
					if (!_arrFields[i].ReadOnly && _arrFields[i].Val != null && !Convert.IsDBNull(_arrFields[i].Val))
					{
                        if (mDatabaseType == DataHandler.SupportedDatabases.MySQL)
                        {
                            // Column names are quoted by database type: backticks for MySQL, none
                            // for Access, and square brackets otherwise.
                            sSql += "`" + _arrFields[i].Fieldname + "`" + ",";
                        }
                        else if (mDatabaseType == DataHandler.SupportedDatabases.Access)
                        {
                            sSql += _arrFields[i].Fieldname + "" + ",";
                        }
                        else
                        {
                            sSql += "[" + _arrFields[i].Fieldname + "]" + ",";
                        }
					}
				}
				// This drops the last comma. For example, Name and Qty on SQL Server give "INSERT
				// INTO T ([Name],[Qty]) VALUES (".
				sSql = sSql.Remove(sSql.Length-1,1) + ") VALUES (";
				for (int i = 0; i < _arrFields.Length; i++)
				{
					if (!_arrFields[i].ReadOnly && _arrFields[i].Val != null && !Convert.IsDBNull(_arrFields[i].Val))
					{
						sNewVal = DataHandler.CSqlVal(_arrFields[i].Val, _arrFields[i].TypeCode, mDatabaseType);
						sSql += sNewVal + ",";
					}
				}
				sSql = sSql.Remove(sSql.Length-1,1) + ")";
				return sSql;
			}
		}
        #endregion SqlInsert

        #region SqlUpdate
        /// <summary>
        /// Only fields that are changed and not read-only are set. Key fields are set only when
        /// _bCanChangePrimaryKey allows it, and then they take their NewKeyVal.
        /// </summary>
        public virtual string SqlUpdate
		{
			get
			{
				object sNewVal;
				string sSql = "";
				string sSqlWhere="";
				for (int i = 0; i < _arrFields.Length; i++)
				{
					if (!_arrFields[i].ReadOnly && _arrFields[i].ValChanged)
					{
						if (!_arrFields[i].PrimaryKey || (_arrFields[i].PrimaryKey && _bCanChangePrimaryKey)) //Update nur, wenn kein Primaerschluesselfeld oder das Primaerfeld geaendert werden darf
						{
							if (sSql=="") sSql = ("UPDATE " + Tablename + " SET ");
                            if (mDatabaseType == DataHandler.SupportedDatabases.Access)
                            {
                                sSql += _arrFields[i].Fieldname + "=";
                            }
                            else if (mDatabaseType == DataHandler.SupportedDatabases.MySQL)
                            {
                                sSql += "`" + _arrFields[i].Fieldname + "`" + "=";
                            }
                            else
                            {
                                sSql += "[" + _arrFields[i].Fieldname + "]" + "=";
                            }
							
							if (_arrFields[i].PrimaryKey)
							{
								sNewVal = DataHandler.CSqlVal(_arrFields[i].NewKeyVal, _arrFields[i].TypeCode, mDatabaseType);
							}
							else
							{
								sNewVal = DataHandler.CSqlVal(_arrFields[i].Val, _arrFields[i].TypeCode, mDatabaseType);
							}
							sSql += sNewVal + ",";
						}
					}
					// The WHERE clause is built from every key field's original Val, whether it
					// changed or not. Its field names are not quoted.
					if (_arrFields[i].PrimaryKey)
					{
						if (sSqlWhere=="") sSqlWhere=" WHERE ";
						else sSqlWhere+= " AND ";
						sSqlWhere = sSqlWhere + _arrFields[i].Fieldname + "=" + DataHandler.CSqlVal(_arrFields[i].Val, _arrFields[i].TypeCode, mDatabaseType);
					}
				}
				// The SET list ends with a comma only if at least one field was added. With
				// nothing to update, an empty string is returned.
				if (sSql.EndsWith(","))
				{
					sSql = sSql.Remove(sSql.Length-1,1) + sSqlWhere;
				}
				else
				{
					sSql = "";
				}
				return sSql;
			}
		}
        #endregion SqlUpdate

        #region SqlWhere
        /// <summary>
        /// Key fields are joined with AND after a leading " WHERE ", so the result can be appended
        /// directly to a statement. With no key field the result is "".
        /// </summary>
        public virtual string SqlWhere
		{
			get
			{
				string sSql = "";
				for (int i = 0; i < _arrFields.Length; i++)
				{
					if (_arrFields[i].PrimaryKey)
					{
						if (sSql=="")
						{
							sSql = " WHERE ";
						}
						else 
						{
							sSql = sSql + " AND ";
						}
						sSql = sSql + _arrFields[i].Fieldname + "=" + DataHandler.CSqlVal(_arrFields[i].Val, _arrFields[i].TypeCode, mDatabaseType);
					}
				}
				return sSql;
			}
		}
		#endregion SqlWhere
		#endregion Public Methods


		#region Enums
		/// <summary>
		/// Each alias shares the value of its main mode, so comparing with either name gives the
		/// same result.
		/// </summary>
		public enum	enuEditModes
		{
			EditModeNone = 0,
			EditModeUpdate,
			EditModeAdd,
			// names the callers use for the same modes
			Browse = EditModeNone, Disabled = EditModeNone, Display = EditModeNone, EditNone = EditModeNone, IsNothing = EditModeNone, NONE = EditModeNone, NoEdit = EditModeNone, NoEditmode = EditModeNone, Non = EditModeNone, None = EditModeNone, OFF = EditModeNone, Show = EditModeNone, View = EditModeNone, edNone = EditModeNone, emDelete = EditModeNone, emNone = EditModeNone, emRead = EditModeNone, enuGet = EditModeNone, enuModeNone = EditModeNone, enuNone = EditModeNone, etmNone = EditModeNone, lsEditOff = EditModeNone, none = EditModeNone,
			Changing = EditModeUpdate, Edit = EditModeUpdate, IsEdit = EditModeUpdate, Update = EditModeUpdate, Updating = EditModeUpdate, edEdit = EditModeUpdate, emEdit = EditModeUpdate, emUpdate = EditModeUpdate, enuModeEdit = EditModeUpdate,
			ADD = EditModeAdd, Add = EditModeAdd, AddNew = EditModeAdd, Append = EditModeAdd, Appending = EditModeAdd, EditAdd = EditModeAdd, EditNew = EditModeAdd, Insert = EditModeAdd, IsNew = EditModeAdd, New = EditModeAdd, NewRecord = EditModeAdd, eAdd = EditModeAdd, edAdd = EditModeAdd, emAdd = EditModeAdd, emNew = EditModeAdd, enuModeAdd = EditModeAdd, enuNew = EditModeAdd, etmNew = EditModeAdd, newrecord = EditModeAdd,
		}

		public enum enuMoveDirections
		{
			MoveTo = 0,
			MoveFirst,
			MovePrevious,
			MoveNext,
			MoveLast,
			FindFirst,
			FindNext,
			// names the callers use for the same directions
			First = MoveFirst, mdMoveFirst = MoveFirst, mvFirst = MoveFirst,
			Previous = MovePrevious, Prior = MovePrevious, UpPrevious = MovePrevious, enuPrevious = MovePrevious, mdMovePrevious = MovePrevious,
			Next = MoveNext, DownNext = MoveNext, enuForward = MoveNext, enuNext = MoveNext, mdMoveNext = MoveNext,
			Last = MoveLast, enuLast = MoveLast, mdMoveLast = MoveLast, mvLast = MoveLast,
			/// <summary>
			/// These two aliases map to the find directions rather than to the move directions.
			/// </summary>
			mvSameOrNext = FindNext, mvSameOrPrevious = FindFirst
		}
		#endregion Enums


		#region Protected Data members

		#region _sTablename
		/// <summary>
		/// The subclass must set the table name; it is used in the SQL text and in error messages.
		/// </summary>
		protected string _sTablename;
		#endregion _sTablename

		#region _arrFields
		/// <summary>
		/// This stays null until InitializeFieldArray runs. Until then, every member that walks the
		/// fields throws.
		/// </summary>
		protected udtField[] _arrFields;
		#endregion _arrFields

		#region _iEditMode
		protected enuEditModes _iEditMode;
		#endregion _iEditMode

		#region _bCanChangePrimaryKey
		/// <summary>
		/// When this is false, changed key fields are left out of UPDATE statements.
		/// </summary>
		protected bool _bCanChangePrimaryKey;
		#endregion _bCanChangePrimaryKey

		#region _clsExHandler
		protected	ExHandler _clsExHandler = new ExHandler();
		#endregion _clsExHandler

		#region mbIsNothing
		/// <summary>
		/// This starts true, meaning no record is loaded. Add and Duplicate clear it.
		/// </summary>
		protected bool	mbIsNothing	= true;
		#endregion mbIsNothing

        #region mDatabaseType
        /// <summary>
        /// The database type picks the identifier quoting and is passed to DataHandler.CSqlVal for
        /// every value.
        /// </summary>
        public DataHandler.SupportedDatabases mDatabaseType = DataHandler.SupportedDatabases.MSSQLServer;
        #endregion mDatabaseType

        #endregion Protected Data members

        #region Konstruktion
        protected TableHandler()
		{
		}
        #endregion Konstruktion


        #region Constant Member
        /// <summary>
        /// Stueckpreis ohne Rabatt.
        /// </summary>
        public static string cPiecePriceFormulaSimple = "Round((PiecePrice * (100 + PlusMinusPercent)/100),3)";

        /// <summary>
        /// Position ohne Rabatt.
        /// </summary>
        public static string cPosPriceFormulaSimple = "Quantity * " + cPiecePriceFormulaSimple + " / PriceUnit";

        /// <summary>
        /// Nettobetrag ohne Skonto.
        /// </summary>
        public static string cSumNetFormulaSimple = "Round(" + cPosPriceFormulaSimple + " * (100 + AdditionalRebat) / 100,3)";

        /// <summary>
        /// Stueckpreis ohne Rabatt.
        /// </summary>
        public static string cPiecePriceFormula = "Round((D.PiecePrice * (100 + D.PlusMinusPercent)/100),3)";

        /// <summary>
        /// Position ohne Rabatt.
        /// </summary>
        public static string cPosPriceFormula = "D.Quantity * " + cPiecePriceFormula + " / D.PriceUnit";

        /// <summary>
        /// offene Position ohne Rabatt.
        /// </summary>
        public static string cPosPriceFormulaR = "(D.Quantity - D.QuantityDelivered) * " + cPiecePriceFormula + " / D.PriceUnit";

        /// <summary>
        /// Für aeltere Datenbanken.
        /// Position ohne Rabatt.
        /// </summary>
        public static string cPosPriceSimpleFormula = "D.Quantity * Round(D.PiecePrice,3) / D.PriceUnit";

        /// <summary>
        /// Für aeltere Datenbanken.
        /// Offene Position ohne Rabatt.
        /// </summary>
        public static string cPosPriceSimpleFormulaR = "(D.Quantity - D.QuantityDelivered) * Round(D.PiecePrice,3) / D.PriceUnit";

        #endregion Constant Member


		#region udtField
		/// <summary>
		/// kombinierte Klasse aus Spalteninformationen und aktuellen Werten 
		/// </summary>
		public struct udtField
		{
			/// <summary>
			/// Caption and NewKeyVal are not filled by InitializeFieldArray.
			/// </summary>
			public string	Caption;
			public string	Fieldname;
			public object	Val;
			public object	DefaultVal;
			public DataTypes.enuSDTypeCodes	TypeCode;
			public int		MaxLength;
			public bool		AllowNull;
			public bool		ReadOnly;
			public bool		PrimaryKey;
			/// <summary>
			/// FieldValSet sets this flag; the IsModified setter is the only place in this class
			/// that clears it.
			/// </summary>
			public bool		ValChanged;
			public string	TypeString;
			public string	FormatString;
			public object	NewKeyVal;
		}
		#endregion udtField
	}
}
