using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Instruments_Movements : TableBase
	{
		public Instruments_Movements(IDbConnection conDb) : this(conDb, null) { }
		public Instruments_Movements(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction) { Init("tblInstruments_Movements"); }

		public object IdAuto { get => this.G(); set => this.S(value); }
		public object IdCompany { get => this.G(); set => this.S(value); }
		public object IdDoc { get => this.G(); set => this.S(value); }
		public object IdDocType { get => this.G(); set => this.S(value); }
		public object IdInstrument { get => this.G(); set => this.S(value); }
		public object IdAdress { get => this.G(); set => this.S(value); }
		public object IdEmployee { get => this.G(); set => this.S(value); }
		public object IsObject { get => this.G(); set => this.S(value); }
		public object DateOfBookingStart { get => this.G(); set => this.S(value); }
		public object DateOfBookingEnd { get => this.G(); set => this.S(value); }
		public object Remark { get => this.G(); set => this.S(value); }
		public object LastUpdated { get => this.G(); set => this.S(value); }
		public object LastUser { get => this.G(); set => this.S(value); }
		public object ReferToIdCompany { get => this.G(); set => this.S(value); }
		public object ReferToIdDoc { get => this.G(); set => this.S(value); }
		public object ReferToIdDocType { get => this.G(); set => this.S(value); }
	}
}
