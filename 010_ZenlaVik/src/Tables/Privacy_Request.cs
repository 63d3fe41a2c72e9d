using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public class Privacy_Request : TableBase
	{
		public Privacy_Request(IDbConnection conDb) : this(conDb, null) { }
		public Privacy_Request(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction) { Init("tblPrivacy_Request"); }

		public object IdAuto { get => this.G(); set => this.S(value); }
		public object IdCompany { get => this.G(); set => this.S(value); }
		public object IdEmployee { get => this.G(); set => this.S(value); }
		public object IdAdress { get => this.G(); set => this.S(value); }
		public object IdContact { get => this.G(); set => this.S(value); }
		public object DescriptionLine1 { get => this.G(); set => this.S(value); }
		public object Remark { get => this.G(); set => this.S(value); }

		public string SqlSelect { get { return "SELECT * FROM tblPrivacy_Request"; } }
	}
}
