using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public class VAT_Settings : TableBase
	{
		public VAT_Settings(IDbConnection conDb) : this(conDb, null) { }
		public VAT_Settings(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction) { Init("tblVAT_Settings"); }

		public object ID { get => this.G(); set => this.S(value); }
		public object ShortText { get => this.G(); set => this.S(value); }
		public object Description { get => this.G(); set => this.S(value); }
		public object VAT { get => this.G(); set => this.S(value); }
	}
}
