using System.Data;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Adress
	{
		public DataTable DataTable(string columns, string where, string orderBy)
		{
			return GetTable("SELECT " + columns + " FROM " + Tablename + (string.IsNullOrEmpty(where) ? "" : " WHERE " + where) + (string.IsNullOrEmpty(orderBy) ? "" : " ORDER BY " + orderBy));
		}

		/// <summary>Open payments of this address from its vouchers not yet paid: [0] the open sum (gross less paid), [1] the number of vouchers.
		/// purchase: the purchase vouchers (50, 55, 59), else the sales vouchers (30, 35, 45).</summary>
		public double[] OpenAmountOfPayment(bool purchase)
		{
			DataTable dt = GetTable("SELECT SUM(GrossAmount - AmountOfPayment), COUNT(*) FROM tblVouchers WHERE IdAdress=@p0 AND DateOfPayment IS NULL AND IdDocType IN " + (purchase ? "(50,55,59)" : "(30,35,45)"), DataHandler.CString(ID));
			return dt.Rows.Count == 0 ? new double[] { 0, 0 } : new double[] { DataHandler.CDouble(dt.Rows[0][0]), DataHandler.CDouble(dt.Rows[0][1]) };
		}
	}
}
