/*
 * Binds the shared table logic to tblEmployees_Setup with no columns of its own; the one-argument
 * constructor passes a null transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// The per-user settings (tblEmployees_Setup).
	public class Employees_Setup : TableBase
	{
		public Employees_Setup(IDbConnection conDb) : this(conDb, null) { }
		public Employees_Setup(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction) { Init("tblEmployees_Setup"); }
	}
}
