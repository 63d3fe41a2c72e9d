/*
 * Maps error groups and their codes. Error_Groups reads a group by its object main and sub group
 * and fills list controls. Its Codes property hands out one Error_Codes instance, built lazily on
 * the group's connection and transaction. Error_Codes works on a three-part key and computes the
 * next numeric id within the grouping held by its current row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public class Error_Groups : TableBase
	{
		public Error_Groups(IDbConnection conDb) : this(conDb, null) { }
		public Error_Groups(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction) { Init("tblError_Groups"); }

		private Error_Codes mclsCodes;
		/// <summary>
		/// Created on first access and then reused, so the codes share this table's connection and
		/// transaction.
		/// </summary>
		public Error_Codes Codes { get { return mclsCodes ?? (mclsCodes = new Error_Codes(_conDb, mTransaction)); } }

		public object ID { get => G(); set => S(value); }
		public object Description { get => G(); set => S(value); }
		public object IdObjectMainGroup { get => G(); set => S(value); }
		public object IdObjectSubGroup { get => G(); set => S(value); }

		// The error group that belongs to an object main and sub group.
		public bool Read2(string idObjectMainGroup, string idObjectSubGroup)
		{
			// Both group ids are bound as parameters, main group as @p0 and sub group as @p1, with
			// NoHandling passed as the error mode.
			return this.ReadRow(ExHandler.enuExHandling.NoHandling, "SELECT * FROM tblError_Groups WHERE IdObjectMainGroup=@p0 AND IdObjectSubGroup=@p1", idObjectMainGroup, idObjectSubGroup);
		}

		public void FillListControl(Control ctl, string selected)
		{
			ScreenHandler.ListControlFill(ctl, GetTable("SELECT ID, Description FROM tblError_Groups ORDER BY Description"), "Description", "ID");
		}
	}

	// The error and damage codes of an error group (tblError_Codes, key ID + Grouping + ErrorType).
	public partial class Error_Codes : TableBase
	{
		public Error_Codes(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction) { Init("tblError_Codes"); this.Keys("ID", "Grouping", "ErrorType"); }

		public object ID { get => G(); set => S(value); }
		public object Grouping { get => G(); set => S(value); }
		public object ErrorType { get => G(); set => S(value); }
		public object Description { get => G(); set => S(value); }

		public bool Read2(string grouping, string id, string errorType, ExHandler.enuExHandling onEx)
		{
			// The arguments bind in key order (id, grouping, errorType), not in the order of the
			// signature.
			return this.ReadRow(onEx, "SELECT * FROM tblError_Codes WHERE ID=@p0 AND Grouping=@p1 AND ErrorType=@p2", id, grouping, errorType);
		}

		public void FillListControl(string grouping, string errorType, Control ctl)
		{
			ScreenHandler.ListControlFill(ctl, GetTable("SELECT ID, Description FROM tblError_Codes WHERE Grouping=@p0 AND ErrorType=@p1 ORDER BY ID", grouping, errorType), "Description", "ID");
		}

		public void DeleteAll(string grouping)
		{
			// Removes the codes of every error type in the grouping, not only those of one type.
			this.Exec("DELETE FROM tblError_Codes WHERE Grouping=@p0", grouping);
		}

		public new int FreeId
		{
			// IDs are cast to integers before MAX, so "12" ranks above "3" where text order would
			// not; with codes 3 and 12 in the grouping this returns 13. MySQL needs SIGNED as the
			// cast type, other databases INT.
			get { return DataHandler.CInt(this.Scalar("SELECT MAX(" + (mDatabaseType == DataHandler.SupportedDatabases.MySQL ? "CAST(ID AS SIGNED)" : "CAST(ID AS INT)") + ") FROM tblError_Codes WHERE Grouping=@p0", DataHandler.CString(Grouping))) + 1; }
		}
	}
}
