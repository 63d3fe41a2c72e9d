/*
 * Maps dated metal prices per material number, quoted per 1, 100 and 1000 units, and lists one
 * material's price history.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public class MetalPricing : TableBase
	{
		public MetalPricing(IDbConnection conDb) : this(conDb, null) { }
		public MetalPricing(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction) { Init("tblMetalPricing"); }

		public object IdAuto { get => G(); set => S(value); }
		public object Materialnumber { get => G(); set => S(value); }
		public object MetalDate { get => G(); set => S(value); }
		public object PricePer1 { get => G(); set => S(value); }
		public object PricePer100 { get => G(); set => S(value); }
		public object PricePer1000 { get => G(); set => S(value); }

		public DataTable GetDataTable(int materialnumber)
		{
			// Sorted by MetalDate descending, so the first row holds the latest price.
			return GetTable("SELECT * FROM tblMetalPricing WHERE Materialnumber=@p0 ORDER BY MetalDate DESC", materialnumber);
		}
	}
}
