/*
 * Binds a table object to tblVAT_Settings and exposes its ID, short text, description and VAT
 * columns as untyped properties; the one-argument constructor passes a null transaction on.
 */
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

		public object ID { get => G(); set => S(value); }
		public object ShortText { get => G(); set => S(value); }
		public object Description { get => G(); set => S(value); }
		public object VAT { get => G(); set => S(value); }
	}
}
