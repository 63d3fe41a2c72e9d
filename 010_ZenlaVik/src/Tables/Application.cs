using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public class Application : TableBase
	{
		public Application(IDbConnection conDb) : base(conDb)
		{
			Init("tblApplication");
		}

		public Application(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction)
		{
			Init("tblApplication");
		}

		public object ID { get { return G(); } set { S(value); } }
		public object Val { get { return G(); } set { S(value); } }
	}
}
