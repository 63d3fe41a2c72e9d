/*
 * Typed row class for tblAccounts. Both constructors bind it to that table, and the second also
 * binds it to a running transaction. ListDisplay hands the base class Lettering as its display
 * column. The column properties are typed object, so callers convert the values themselves.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Accounts : TableBase
	{
		public Accounts(IDbConnection conDb) : base(conDb)
		{
			Init("tblAccounts");
		}

		public Accounts(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction)
		{
			Init("tblAccounts");
		}

		protected override string ListDisplay
		{
			get { return "Lettering"; }
		}

		public object ID { get { return G(); } set { S(value); } }
		public object Lettering { get { return G(); } set { S(value); } }
		public object IsCashAccount { get { return G(); } set { S(value); } }
		public object VAT { get { return G(); } set { S(value); } }
		public object LastUpdated { get { return G(); } set { S(value); } }
		public object LastUser { get { return G(); } set { S(value); } }
	}
}
