/*
 * Record class for specification books, the top of the book, group, sub group and position
 * hierarchy. The Groups helper is made once, on first use, with the same connection and
 * transaction. FillListControl lists every book by ID, showing the first description line with the
 * ID as value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// Standard specification books (tender texts) with groups, sub groups and positions.
	public partial class Specification_Books : TableBase
	{
		public Specification_Books(IDbConnection conDb) : this(conDb, null) { }
		public Specification_Books(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction) { Init("tblSpecification_Books"); }

		private Specification_Groups mclsGroups;
		public Specification_Groups Groups { get { return mclsGroups ?? (mclsGroups = new Specification_Groups(_conDb, mTransaction)); } }

		public object ID { get => G(); set => S(value); }
		public object DescriptionLine1 { get => G(); set => S(value); }
		public object DescriptionLine2 { get => G(); set => S(value); }

		public void FillListControl(Control ctl)
		{
			ScreenHandler.ListControlFill(ctl, GetTable("SELECT ID, DescriptionLine1 FROM tblSpecification_Books ORDER BY ID"), "DescriptionLine1", "ID");
		}
	}
}
