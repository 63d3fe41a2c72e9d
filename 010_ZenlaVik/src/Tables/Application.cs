// Files that import both System.Windows.Forms and ZenlaVik.Tables mean the Forms class by a bare Application; the table class is always named Tables.Application.
global using Application = System.Windows.Forms.Application;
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
