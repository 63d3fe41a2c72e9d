/*
 * Reads and lists rebate groups, whose key is the pair of type and group name. Read(type,
 * groupname) finds one row by the full key, while the override of the single-ID Read matches the
 * group name only. GetRecords and FillListControl work on one type at a time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// Sales ("S") and purchase ("P") rebate groups: tblRebatGroups, key Type + Groupname.
	public partial class RebatGroups : TableBase
	{
		public RebatGroups(IDbConnection conDb) : this(conDb, null) { }
		/// <summary>
		/// Declares Type and Groupname together as the key of this table.
		/// </summary>
		public RebatGroups(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction) { Init("tblRebatGroups"); this.Keys("Type", "Groupname"); }

		/// <summary>
		/// The two codes stored in Type; pass them to Read, GetRecords and FillListControl.
		/// </summary>
		public string TypeSales { get { return "S"; } }
		public string TypePurchase { get { return "P"; } }

		public object Type { get => G(); set => S(value); }
		public object Groupname { get => G(); set => S(value); }
		public object Description { get => G(); set => S(value); }
		public object Amount { get => G(); set => S(value); }

		public bool Read(string type, string groupname, ExHandler.enuExHandling onEx = ExHandler.enuExHandling.NoHandling)
		{
			return this.ReadRow(onEx, "SELECT * FROM tblRebatGroups WHERE Type=@p0 AND Groupname=@p1", type, groupname);
		}

		public override bool Read(string sID, ExHandler.enuExHandling iOnEx)
		{
			// Without a type, a group name used for both sales and purchase matches two rows.
			return this.ReadRow(iOnEx, "SELECT * FROM tblRebatGroups WHERE Groupname=@p0", sID);
		}

		public DataTable GetRecords(string type)
		{
			return GetTable("SELECT * FROM tblRebatGroups WHERE Type=@p0 ORDER BY Groupname", type);
		}

		public void FillListControl(string type, Control ctl, string selected = "")
		{
			// The group name is both the shown text and the value, because groups have no separate
			// ID here.
			ScreenHandler.ListControlFill(ctl, GetRecords(type), "Groupname", "Groupname");
		}
	}
}
