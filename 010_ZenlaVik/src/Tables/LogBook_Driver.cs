/*
 * Maps trips in a driver's logbook, with start and end values per car, and offers the highest
 * recorded end value as the next starting point.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public class LogBook_Driver : TableBase
	{
		public LogBook_Driver(IDbConnection conDb) : this(conDb, null) { }
		public LogBook_Driver(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction) { Init("tblLogBook_Driver"); }

		private Cars mclsCars;
		private Constants mclsConstants;
		/// <summary>
		/// Both helpers are created on first access with the connection only, not with this table's
		/// transaction.
		/// </summary>
		public Cars Cars { get { return mclsCars ?? (mclsCars = new Cars(_conDb)); } }
		public Constants Constants { get { return mclsConstants ?? (mclsConstants = new Constants(_conDb)); } }

		public object IdAuto { get => G(); set => S(value); }
		public object IdEmployee { get => G(); set => S(value); }
		public object IdCar { get => G(); set => S(value); }
		public object DateOfBooking { get => G(); set => S(value); }
		public object StartValue { get => G(); set => S(value); }
		public object EndValue { get => G(); set => S(value); }
		public object ReferToIdCompany { get => G(); set => S(value); }
		public object ReferToIdDoc { get => G(); set => S(value); }
		public object ReferToIdDocType { get => G(); set => S(value); }

		// The end value of the latest trip, the start of the next.
		public object LastEndValue
		{
			// MAX runs over every row, whatever the car or employee; trips ending at 12500 and
			// 12730 give 12730. The double is returned boxed as object.
			get { return DataHandler.CDouble(this.Scalar("SELECT MAX(EndValue) FROM tblLogBook_Driver")); }
		}
	}
}
