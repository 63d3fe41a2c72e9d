using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// Object main groups (Grouping empty) and their sub groups (Grouping = main group ID).
	public partial class Objects_Groups : TableBase
	{
		public Objects_Groups(IDbConnection conDb) : this(conDb, null) { }
		public Objects_Groups(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction) { Init("tblObjects_Groups"); }

		public object ID { get => this.G(); set => this.S(value); }
		public object Lettering { get => this.G(); set => this.S(value); }
		public object Grouping { get => this.G(); set => this.S(value); }
		public object IdObjectType { get => this.G(); set => this.S(value); }

		public void FillListControlOnlyMain(Control ctl, string selected)
		{
			TableFieldsB.Fill(ctl, this.Sql("SELECT ID, Lettering FROM tblObjects_Groups WHERE Grouping IS NULL OR Grouping='' ORDER BY Lettering"), "Lettering", "ID");
		}

		public void FillListControlOnlySub(Control ctl, string selected)
		{
			TableFieldsB.Fill(ctl, this.Sql("SELECT ID, Lettering FROM tblObjects_Groups WHERE Grouping<>'' ORDER BY Lettering"), "Lettering", "ID");
		}

		public void FillListControlOnlySub(Control ctl, string mainGroup, string selected)
		{
			TableFieldsB.Fill(ctl, this.Sql("SELECT ID, Lettering FROM tblObjects_Groups WHERE Grouping=@p0 ORDER BY Lettering", mainGroup), "Lettering", "ID");
		}

		public void DeleteSubs(string mainGroup)
		{
			this.Exec("DELETE FROM tblObjects_Groups WHERE Grouping=@p0", mainGroup);
		}
	}
}
