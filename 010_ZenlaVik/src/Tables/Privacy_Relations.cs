/*
 * Record class for a processing activity of the privacy register. It is the parent of data type,
 * recipient and documentation rows that point at it through IdAutoPrivacy, and each child helper
 * is made once, on first use, with the same connection and transaction. Copy duplicates the
 * activity and re-inserts every child row under the new IdAuto. DeleteX removes the children only
 * after the activity itself is deleted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// A processing activity of the privacy register, with its data types, recipients and documentation.
	public partial class Privacy_Relations : TableBase
	{
		public Privacy_Relations(IDbConnection conDb) : this(conDb, null) { }
		public Privacy_Relations(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction) { Init("tblPrivacy_Relations"); }

		private Privacy_DataTypes mclsDataTypes;
		private Privacy_Recipients mclsRecipients;
		private Privacy_Documentation mclsDocumentation;
		public Privacy_DataTypes DataTypesRecords { get { return mclsDataTypes ?? (mclsDataTypes = new Privacy_DataTypes(_conDb, mTransaction)); } }
		public Privacy_Recipients Recipients { get { return mclsRecipients ?? (mclsRecipients = new Privacy_Recipients(_conDb, mTransaction)); } }
		public Privacy_Documentation Documentation { get { return mclsDocumentation ?? (mclsDocumentation = new Privacy_Documentation(_conDb, mTransaction)); } }

		public object IdAuto { get => G(); set => S(value); }
		public object ID { get => G(); set => S(value); }
		public object IdCompany { get => G(); set => S(value); }
		public object Version { get => G(); set => S(value); }
		public object DescriptionLine1 { get => G(); set => S(value); }
		public object TypeOfContract { get => G(); set => S(value); }
		public object IdAdress { get => G(); set => S(value); }
		public object IdContact { get => G(); set => S(value); }
		public object IdContact2 { get => G(); set => S(value); }
		public object IdEmployee { get => G(); set => S(value); }
		public object IdEmployee2 { get => G(); set => S(value); }
		public object ReasonText { get => G(); set => S(value); }
		public object InvolvedPersonsDescription { get => G(); set => S(value); }
		public object Notice { get => G(); set => S(value); }
		public object DeleteNotice { get => G(); set => S(value); }
		public object TimeForDeleting { get => G(); set => S(value); }
		public object HasSensibleDatas { get => G(); set => S(value); }
		public object IsTransmittedOutsideEU { get => G(); set => S(value); }
		public object LastUpdated { get => G(); set => S(value); }
		public object LastUser { get => G(); set => S(value); }

		// Copies the record with its data types, recipients and documentation; returns the new IdAuto.
		public new int Copy()
		{
			// Taken before Duplicate and Update, so the source record's children can still be
			// found by it.
			int old = DataHandler.CInt(IdAuto);
			Duplicate();
			Update();
			// Relies on the row just written having the highest IdAuto in the table.
			int id = MaxId;
			// Table names come only from this fixed list, so the SQL built from them holds no
			// outside text.
			foreach (string t in new[] { "tblPrivacy_DataTypes", "tblPrivacy_Recipients", "tblPrivacy_Documentation" })
			{
				DataTable dt = GetTable("SELECT * FROM " + t + " WHERE IdAutoPrivacy=@p0", old);
				foreach (DataRow r in dt.Rows)
				{
					List<string> cols = new List<string>();
					List<object> vals = new List<object>();
					foreach (DataColumn c in dt.Columns)
					{
						// IdAuto is left out, so the database gives each copied row its own key.
						if (c.ColumnName == "IdAuto") continue;
						cols.Add(c.ColumnName);
						// Every other column keeps the source value, except the link, which now
						// points at the copy.
						vals.Add(c.ColumnName == "IdAutoPrivacy" ? id : r[c]);
					}
					string p = "";
					// One placeholder per value, in the same order as cols. Example: three copied
					// columns give "@p0,@p1,@p2".
					for (int i = 0; i < vals.Count; i++) p += (i > 0 ? "," : "") + "@p" + i;
					// For a data type, the insert is followed by a copy of its tblRelations links.
					// Their SourceId is set to MAX(IdAuto) of the data types, which is the row
					// just inserted.
					this.Exec("INSERT INTO " + t + " (" + string.Join(",", cols) + ") VALUES (" + p + ")", vals.ToArray());
					// A data type's recipients (tblRelations, as the data types screen links them) go with its copy.
					if (t == "tblPrivacy_DataTypes")
						this.Exec("INSERT INTO tblRelations (SourceTable, SourceField, SourceId, TargetTable, TargetField, TargetId) SELECT SourceTable, SourceField, @p0, TargetTable, TargetField, TargetId FROM tblRelations WHERE SourceTable=@p1 AND SourceField='class' AND SourceId=@p2",
							DataHandler.CString(Scalar("SELECT MAX(IdAuto) FROM tblPrivacy_DataTypes")), t, DataHandler.CString(r["IdAuto"]));
				}
			}
			// Loads the copy into this instance, with errors shown as a message, so the caller
			// goes on working with the new record.
			Read(id.ToString(), ExHandler.enuExHandling.MsgOut);
			return id;
		}

		// Deletes the record with its dependent rows.
		public bool DeleteX(bool dialog)
		{
			// Taken first, while the fields still hold the record to remove.
			int id = DataHandler.CInt(IdAuto);
			// When Delete returns false, the dependent rows are not touched.
			if (!Delete(dialog)) return false;
			// Child rows are deleted by the saved id, after the activity row is gone.
			foreach (string t in new[] { "tblPrivacy_DataTypes", "tblPrivacy_Recipients", "tblPrivacy_Documentation" }) this.Exec("DELETE FROM " + t + " WHERE IdAutoPrivacy=@p0", id);
			return true;
		}
	}
}
