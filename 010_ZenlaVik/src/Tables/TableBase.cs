using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	/// <summary>
	/// Base of the table classes: a TableHandlerDb on one table whose fields come from the database
	/// schema, plus the members that many table classes share. A property G()/S(value) reads/writes
	/// the field of its own name.
	/// </summary>
	public abstract partial class TableBase : TableHandlerDb
	{
		protected TableBase(IDbConnection conDb) : base(conDb)
		{
		}

		protected TableBase(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction)
		{
		}

		/// <summary>Reads the fields from the schema; the schema's key columns are the primary key (a composite key has no Unique column).</summary>
		public new void Init(string table)
		{
			_sTablename = table;
			DataTable dt = ConnectionSchemaHelper.GetSchema(_conDb, table, mTransaction);
			InitializeFieldArray(dt);
			if (dt.PrimaryKey.Length > 0)
			{
				for (int i = 0; i < _arrFields.Length; i++)
					_arrFields[i].PrimaryKey = Array.Exists(dt.PrimaryKey, c => c.ColumnName == _arrFields[i].Fieldname);
			}
		}

		protected object G([CallerMemberName] string field = null)
		{
			return FieldValGet(field);
		}

		protected void S(object val, [CallerMemberName] string field = null)
		{
			FieldValSet(field, val);
		}

		/// <summary>Highest key value that is a number (keys may be text).</summary>
		public int MaxNumericId()
		{
			int iMax = 0, i;
			foreach (DataRow row in GetTable("SELECT " + PrimaryKeyName + " FROM " + Tablename).Rows)
				if (int.TryParse(DataHandler.CString(row[0]), out i) && i > iMax) iMax = i;
			return iMax;
		}

		public bool Read(string id)
		{
			return Read(id, ExHandler.enuExHandling.ExIgnore);
		}

		public bool Read(object id, ExHandler.enuExHandling onEx)
		{
			// An empty key (a new record's field not filled yet) is not found without a message.
			if (DataHandler.CString(id) == "" && onEx != ExHandler.enuExHandling.ExThrow) return false;
			return ((TableHandlerDb)this).Read(DataHandler.CString(id), onEx);
		}

		public bool Exists(object id)
		{
			return Exists(id, ExHandler.enuExHandling.ExIgnore);
		}

		public bool Exists(object id, ExHandler.enuExHandling onEx)
		{
			return ((TableHandlerDb)this).Exists(DataHandler.CString(id), onEx);
		}

		public override void Update()
		{
			if (EditMode != enuEditModes.EditModeNone)
			{
				if (DataHandler.CString(UserId) != "" && FieldExists("LastUser")) FieldValSet("LastUser", UserId);
				if (FieldExists("LastUpdated")) FieldValSet("LastUpdated", DateTime.Now);
			}
			bool bInsert = EditMode == enuEditModes.EditModeAdd;
			base.Update();
			// The inserted row's auto-increment key reaches the object, so a following Update or Delete finds the row.
			int iKey = PrimaryKeyIndex;
			if (bInsert && EditMode == enuEditModes.EditModeUpdate && iKey >= 0 && _arrFields[iKey].ReadOnly && DataHandler.CInt(_arrFields[iKey].Val) == 0)
				_arrFields[iKey].Val = MaxId;
		}

		#region Screen
		public virtual void DisplayAtForm(Form frm)
		{
			ScreenHandler.DisplayParamStringAtForm(frm, ParamString);
		}

		public virtual void AcceptFromForm(Form frm)
		{
			ParamString = ScreenHandler.AcceptParamStringFromForm(frm, ParamString);
		}

		public virtual void SetupForm(Control ctl)
		{
			SetupControl(ctl);
		}

		/// <summary>SQL of the rows a list control shows; the columns ListValue and ListDisplay.</summary>
		protected virtual string ListSql
		{
			get { return "SELECT * FROM " + Tablename + " ORDER BY " + ListDisplay; }
		}

		protected virtual string ListDisplay
		{
			get { return "Description"; }
		}

		protected virtual string ListValue
		{
			get { return PrimaryKeyName; }
		}

		public virtual void FillListControl(Control ctl)
		{
			FillListControl(ctl, null);
		}

		public virtual void FillListControl(Control ctl, string emptyItem)
		{
			ScreenHandler.ListControlFill(ctl, GetTable(ListSql), ListDisplay, ListValue, false, emptyItem);
		}
		#endregion Screen

		#region SQL with parameters (@p0, @p1, ...)
		protected IDbCommand Cmd(string sql, object[] pars)
		{
			IDbCommand cmd = _conDb.CreateCommand();
			cmd.Transaction = mTransaction;
			cmd.CommandText = sql;
			for (int i = 0; i < pars.Length; i++)
			{
				IDbDataParameter p = cmd.CreateParameter();
				p.ParameterName = "@p" + i;
				p.Value = pars[i] ?? DBNull.Value;
				cmd.Parameters.Add(p);
				if (_conDb is System.Data.OleDb.OleDbConnection)
				{
					cmd.CommandText = cmd.CommandText.Replace("@p" + i, "?");
				}
			}
			return cmd;
		}

		public DataTable GetTable(string sql, params object[] pars)
		{
			DataTable dt = new DataTable(Tablename);
			using (IDbCommand cmd = Cmd(sql, pars))
			using (IDataReader dr = cmd.ExecuteReader())
				dt.Load(dr);
			// The lists add an empty entry with a null value (ScreenHandler.ListControlFill): the
			// table keeps no key or not-null rules from the reader's schema.
			dt.Constraints.Clear();
			foreach (DataColumn c in dt.Columns) c.AllowDBNull = true;
			return dt;
		}

		public object Scalar(string sql, params object[] pars)
		{
			using (IDbCommand cmd = Cmd(sql, pars))
				return cmd.ExecuteScalar();
		}

		public int Exec(string sql, params object[] pars)
		{
			using (IDbCommand cmd = Cmd(sql, pars))
				return cmd.ExecuteNonQuery();
		}

		/// <summary>Reads the first row that matches the condition into the fields.</summary>
		protected bool ReadWhere(ExHandler.enuExHandling onEx, string where, params object[] pars)
		{
			try
			{
				using (IDbCommand cmd = Cmd("SELECT * FROM " + Tablename + " WHERE " + where, pars))
				using (IDataReader dr = cmd.ExecuteReader())
				{
					if (dr.Read())
					{
						FillFieldArray(dr);
						return true;
					}
				}
				_clsExHandler.ThrowException(ExHandler.enuMsgNoPs.RecordNotFound, string.Join("-", Array.ConvertAll(pars, p => DataHandler.CString(p))), Tablename);
			}
			catch (Exception ex)
			{
				_clsExHandler.HandleException(ex, onEx);
			}
			return false;
		}
		#endregion SQL
	}
}
